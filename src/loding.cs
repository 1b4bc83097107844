using UnityEngine;

public class loding : MonoBehaviour
{
    public float time;
    /// <summary>
    /// Countdown start; scene objects must be named "3", "2" and "1".
    /// </summary>
    int x = 3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 1f)
        {
           
            // Each second destroys the digit shown, so digits disappear in the order 3, 2, 1.
            Destroy(GameObject.Find(x.ToString()));
            time = 0;
            x -= 1;
          
        }

        // Checked every frame, so the play scene loads in the same frame the last digit goes.
        if(x==0)
            UnityEngine.SceneManagement.SceneManager.LoadScene("fruit catch");
    }
}
