using UnityEngine;

public class megnetmovement : MonoBehaviour
{ 
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //Movement
        Vector3 pos = transform.position;
        // Falls with the shared hurdle speed and is removed below y -5, like the bubble.
        pos.y = pos.y - spawninghurdles.hurdlesspeed;
        transform.position = pos;

        //Destroy the hurdles out of plane
        if (transform.position.y < -5.0f)
        {
            Destroy(gameObject);            
        }
    }
}
