using UnityEngine;

public class over_menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Button handlers for the game-over screen.
    /// </summary>
    public void home()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Start");
    }
    public void retry()
    {
        // Retry goes through the countdown again.
        UnityEngine.SceneManagement.SceneManager.LoadScene("loding");
    }
    public void close()
    {
        // Has no effect in the editor.
        Application.Quit();// close game
    }
}
