using UnityEngine;

/// <summary>
/// Falling item: removed on reaching the wall, or shortly after touching the catcher.
/// </summary>
public class distroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
      


    }

    // Update is called once per frame
    void Update()
    {

    }

   void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "wall") {
            Destroy(this.gameObject);
        }
        if (collision.tag == "catch")
        {
            // Short delay keeps the item visible in the catcher briefly before it disappears.
            this.Invoke("destroy", 0.2f);
        }


    }
    void destroy()
    {
        Destroy(this.gameObject);

    }
}
