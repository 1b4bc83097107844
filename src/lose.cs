using UnityEngine;

/// <summary>
/// Ends the game once every heart object is gone.
/// </summary>
public class lose : MonoBehaviour
{
    private GameObject[] hearts;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        hearts = GameObject.FindGameObjectsWithTag("heart");
        // Lives are counted from scene objects, so a scene with no hearts ends at once.
        if (hearts.Length == 0)
        {//生命歸零
            UnityEngine.SceneManagement.SceneManager.LoadScene("over");
        }
    }

}
