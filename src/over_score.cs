using UnityEngine;
using UnityEngine.UI;

public class over_score : MonoBehaviour
{

    public Text this_score;//分數顯示牌
    public Text high_score;//最高分數顯示牌

    // Start is called before the first frame update
    void Start()
    {

        // Falls back to "0" if nothing has been stored yet.
        if(PlayerPrefs.HasKey("playerScore"))
        { this_score.text = PlayerPrefs.GetInt("playerScore").ToString(); }
        else
        { this_score.text = "0"; }

        // GetInt returns 0 when the key is missing.
        Debug.Log(PlayerPrefs.GetInt("playerScore"));

        // Shows a text placeholder rather than a number when no best score has been saved.
        if (PlayerPrefs.HasKey("HighestScore"))
        { high_score.text = PlayerPrefs.GetInt("HighestScore").ToString(); }
        else
        { high_score.text = "暫無紀錄"; }

    

    }

    // Update is called once per frame
    void Update()
    {

        

    }




}
