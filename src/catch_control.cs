/*
 * Moves the catcher along y = -4.5 using the arrow or A/D keys or a mouse drag, with x kept
 * between -8 and 8. Touching a "good" item raises, shows and saves the score as playerScore;
 * touching a "bad" one destroys a heart.
 */
using UnityEngine;
using UnityEngine.UI;

public class catch_control : MonoBehaviour
{
    int score = 0;
    [SerializeField]
    private Text score_text;
    private GameObject[] hearts;

    // Start is called before the first frame update
    void Start()
    {
        // Resets the saved score to 0 at the start of each run, so a later screen reads this run's
        // score instead of an earlier one.
        PlayerPrefs.SetInt("playerScore", score);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            // Moves 10 units per second (2 × 5). The clamp after the move snaps x back to -8 and
            // also resets y to -4.5.
            transform.Translate(new Vector2(-2, 0) * Time.deltaTime * 5f);

            if (GetComponent<Transform>().position.x < -8)
                transform.position = new Vector2(-8, -4.5f);

          
        }
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
           
            transform.Translate(new Vector2(2, 0) * Time.deltaTime * 5f);

            if (GetComponent<Transform>().position.x > 8)
                transform.position = new Vector2(8, -4.5f);
        }


    }
    void OnMouseDrag()
    {
        
        Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
       
        transform.position =  new Vector2(touchPos.x ,-4.5f );

        if (touchPos.x > 8)
            transform.position = new Vector2(8, -4.5f);
        if (touchPos.x < -8)
            transform.position = new Vector2(-8, -4.5f);

    }
   
    void OnTriggerEnter2D(Collider2D collision)//觸發偵測
    {
        
        if (collision.tag == "good")
        {
            Debug.Log("+1");
            score++;
            score_text.text = score.ToString();

            PlayerPrefs.SetInt("playerScore", score);
            Debug.Log("現在得分:" + PlayerPrefs.GetInt("playerScore"));

            GameObject.Find("good_sound").GetComponent<AudioSource>().Play();

        }
        if (collision.tag == "bad")
        {
            Debug.Log("-1");
            // Takes whichever heart FindGameObjectsWithTag returns first; the lose script ends the
            // game once none remain.
            hearts = GameObject.FindGameObjectsWithTag("heart");
            Destroy(hearts[0]);

            GameObject.Find("bad_sound").GetComponent<AudioSource>().Play();

        }
        

    }
}
