using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks the best score while playing and saves it every frame.
/// </summary>
public class highscore : MonoBehaviour
{
    public Text score;

    [SerializeField]
    private Text high_score;
    private int high_score_int;
    private int curscore;

    // Start is called before the first frame update
    void Start()
    {
        //如果已經有分數
        if (PlayerPrefs.HasKey("HighestScore"))
        {
            // Without a stored key the best stays 0, so any positive score replaces it.
            high_score_int = PlayerPrefs.GetInt("HighestScore");//把最高分數儲存
            high_score.text = high_score_int.ToString();//顯示顯示牌
           
        }


    }

    // Update is called once per frame
    void Update()
    {
        //成績
        curscore = int.Parse(score.text);//字串轉整數

        //判斷最高分
        if (curscore > high_score_int)
        {
            // int.Parse throws if the score label is not a plain integer, so its initial text must
            // be a number.
            high_score_int = curscore;//取得较大值并赋值
        }

        high_score.text = high_score_int.ToString();//顯示顯示牌
        PlayerPrefs.SetInt("HighestScore", high_score_int);//儲存最高分數


    }
    
}
