/*
 * Handles taps on menu and game-over buttons by raycasting at the pointer's world point and acting
 * on the tag of the collider hit. "replay" and "start" restore time and zero the score before
 * loading "main". Other tags load the menu or store scene or quit. "player" hides the tap hint and
 * sets spawninghurdles.gamestart.
 */
using UnityEngine;

public class replay : MonoBehaviour {
    public GameObject taptext;    

    // Use this for initialization
    void Start()
    {
        taptext.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        //Mouse click function       
        if (Input.GetMouseButtonDown(0))
        {
            // A zero direction makes this a point test, so it hits only colliders overlapping that
            // point.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            // The second cast only tests for a hit, so hit.collider is set inside this block.
            if (Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero))
            {
                //Retry click
                if (hit.collider.tag == "replay")
                {
                    //Loads the main GameScene                    
                    Time.timeScale = 1;

                    //Sets the score to 0                   
                    plusmovement.score = 0;

                    Application.LoadLevel("main");
                }

                //mainmenu scene
                if (hit.collider.tag == "mainmenu")
                {
                    Application.LoadLevel("mainmenu");
                }

                if (hit.collider.tag == "start")
                {
                    Time.timeScale = 1;

                    plusmovement.score = 0;

                    Application.LoadLevel("main");
                }

                if (hit.collider.tag == "exit")
                {                   
                    Application.Quit();
                }

                if (hit.collider.tag == "store")
                {
                    Application.LoadLevel("mainstorescene");
                }

                if (hit.collider.tag == "player")
                {
                    taptext.SetActive(false);

                    spawninghurdles.gamestart = true;
                }
            }
        }
    }
}
