using UnityEngine;

public class game_start : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TaskOnClick()
    {

        // Starts the countdown scene, not the play scene directly.
        UnityEngine.SceneManagement.SceneManager.LoadScene("loding");

    }
}
