/*
 * P toggles pause: timeScale 0 freezes play, shows pause_obj and relabels the Pause_btn_Text
 * button, and timeScale 1 reverses this.
 */
using UnityEngine;
using UnityEngine.UI;
public class pause : MonoBehaviour
{
    public GameObject pause_obj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Any timeScale other than exactly 1 is treated as paused and reset to 1.
            if (Time.timeScale == 1f)
            {
                Time.timeScale = 0f;
                pause_obj.SetActive(true);
                GameObject.Find("Pause_btn_Text").GetComponent<Text>().text = "繼續";
            }
                
            else
            {
                Time.timeScale = 1f;
                pause_obj.SetActive(false);
                GameObject.Find("Pause_btn_Text").GetComponent<Text>().text = "暫停";
            }

        }
    }
}
