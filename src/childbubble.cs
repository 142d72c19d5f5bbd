/*
 * Freezes time once plusmovement.stop is 1, and on touching a "minusenemy" destroys that object
 * and then deactivates itself.
 */
using UnityEngine;

public class childbubble : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (plusmovement.stop == 1)
        {
            Time.timeScale = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D other) 
	{
        print(other.gameObject.tag);
        
		if ( other.gameObject.tag == "minusenemy")
        {
            Destroy(other.gameObject);

            // Collisions between layers 0 and 9 are turned back on only when the invincible star
            // isn't active, because that power-up also needs them ignored.
            if (plusmovement.invincibleactive == false)
            {
                Physics2D.IgnoreLayerCollision(0, 9, false);
            }

            gameObject.SetActive(false);   
        }
    }
}
