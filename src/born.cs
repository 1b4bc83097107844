/*
 * Spawns one item at height 7 and a random x from -9 to 9 about once a second, good or bad with
 * even odds; the G and B keys each spawn one on demand.
 */
using UnityEngine;

public class born : MonoBehaviour
{
    public GameObject[] good;
    public GameObject[] bad;


    public float time;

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
            // Integer Range excludes its max, so this gives 0 or 1; Range(0, 6) likewise gives 0
            // to 5, so each array needs at least six entries.
            if (Random.Range(0, 2) == 0)
                Instantiate(good[Random.Range(0, 6)], new Vector2(Random.Range(-9f, 9f), 7f), Quaternion.identity);
            else
                Instantiate(bad[Random.Range(0, 6)], new Vector2(Random.Range(-9f, 9f), 7f), Quaternion.identity);
            
            
            time = 0;

        }
        //keyboard test
       if(Input.GetKeyDown(KeyCode.G))
        {
            Instantiate(good[Random.Range(0, 6)], new Vector2(Random.Range(-9f, 9f), 7f), Quaternion.identity);

        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            Instantiate(bad[Random.Range(0, 6)], new Vector2(Random.Range(-9f, 9f), 7f), Quaternion.identity);

        }

    }
}
