using UnityEngine;

/// <summary>
/// Shows and hides the rules panel by activating it.
/// </summary>
public class rule_openclose : MonoBehaviour
{
    public GameObject rule_panel;//遊戲規則頁面
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void open_rule()//打開遊戲規則
    {
        rule_panel.SetActive(true);

    }
    public void close_rule()//關閉遊戲規則
    {
        rule_panel.SetActive(false);

    }
}
