using UnityEngine;

/// <summary>
/// Ends the game once every heart object is gone.
/// </summary>
public class lose : MonoBehaviour
{
    private GameObject[] myObjArray;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        myObjArray = GameObject.FindGameObjectsWithTag("heart");
        // Lives are counted from scene objects, so a scene with no hearts ends at once.
        if (myObjArray.Length == 0)
        {//生命歸零
            UnityEngine.SceneManagement.SceneManager.LoadScene("over");
        }
    }

}
