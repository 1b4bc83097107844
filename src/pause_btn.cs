using UnityEngine;
using UnityEngine.UI;

public class pause_btn : MonoBehaviour
{
    public GameObject pause_obj;//暫停畫面
    public Text pause_btn_text;//按鈕文字
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    /// <summary>
    /// Button version of the pause toggle; shares Time.timeScale with the P key handler.
    /// </summary>
    public void callpause()
    {
        
        if (Time.timeScale == 1f)
        {
            Time.timeScale = 0f;
            pause_obj.SetActive(true);
            // Label text differs from what the key handler sets, so the shown label depends on
            // which input toggled last.
            pause_btn_text.text = "播放";
        }

        else
        {
            Time.timeScale = 1f;
            pause_obj.SetActive(false);
            pause_btn_text.text = "|| 暫停";
        }
    }
   



    
}
