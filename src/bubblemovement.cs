/*
 * Spins its object, slides it down by the shared hurdle speed each frame and destroys it below y =
 * -5.
 */
using UnityEngine;

public class bubblemovement : MonoBehaviour
{
    /// <summary>
    /// Degrees added per frame, not per second.
    /// </summary>
    private float zRotation = 0.5f;

    void Start()
    {

    }

    void Update()
    {
        //Rotation
        transform.eulerAngles +=new Vector3(0,0,zRotation);

        if (plusmovement.stop == 1)
        {
            Time.timeScale = 0;
        }

        //Movement
        Vector3 pos = transform.position;
        pos.y = pos.y-spawninghurdles.hurdlesspeed;
        transform.position = pos;

        //Destroy
        if (transform.position.y < -5.0f)
        {
            Destroy(gameObject);
        }
    }
}
