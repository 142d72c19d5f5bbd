/*
 * Drives the player. Each frame while spawninghurdles.gamestart is true, it raises the score by
 * about 2 per second, shows score and coins, steers toward a held pointer and expires timed
 * power-ups. Trigger contacts start the magnet, bubble and invincible-star power-ups. A
 * "minusenemy" contact with no bubble shield up causes an explosion, and the run ends shortly
 * after by saving coins and the high score to PlayerPrefs and loading "gameover". Static fields
 * share state that the coin, hurdle and shield scripts read: stop, changeprefab, megnet1,
 * invincibleactive and coin.
 */
using UnityEngine;

public class plusmovement : MonoBehaviour
{
    private float xis;
    private float yis;

    /// <summary>
    /// Set to 1 just before the game-over scene loads; the scrolling scripts that check it then set
    /// Time.timeScale to 0.
    /// </summary>
    public static int stop;
    private Vector2 direction;

    private Vector2 shootDirection;

    public GameObject invinciblechild;
    public GameObject bubblechild;
    public GameObject newbubblechild;

    /// <summary>
    /// Grows by Time.deltaTime * 2 per frame, so about 2 points per second; replay zeroes it before
    /// loading "main".
    /// </summary>
    public static float score;
    public TextMesh score1;

    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;

    /// <summary>
    /// Whenever Update reads this as false, it hides newbubblechild once and sets it back to true.
    /// </summary>
    public static bool hidebubble;
    private static SpriteRenderer spriteRenderer;
    
    /// <summary>
    /// Holds 0 or 1 and is flipped by the score-based upgrade and downgrade below; hurdles and the
    /// invincible bonus choose their sprites from it.
    /// </summary>
    public static float changeprefab;
    /// <summary>
    /// This is 1 from an upgrade until the next downgrade, so the two score checks take turns.
    /// </summary>
    private int upgraded;

    public TextMesh hiscoree;
    public static int hiscore1;

    public GameObject explosion1;
    public Transform blast;
    /// <summary>
    /// Becomes true on explosion; game over follows once timecheck passes timecheck1.
    /// </summary>
    bool blast1;

    /// <summary>
    /// timecheck counts seconds of play, and timecheck1 is the point on that clock after which game
    /// over may fire.
    /// </summary>
    float timecheck;
    float timecheck1;

    public TextMesh cointext;
    public static int coin;

    public TextMesh totalcoins;
    public static int totalcoins1;

    /// <summary>
    /// These count seconds since the last bubble and invincible-star pickup; each effect ends once
    /// its timer passes instantiatetimer.
    /// </summary>
    private float bubblestaytimer;
    private float bubblestaytimer1;

    public static int megnet1;
    private float megnettimer;

    /// <summary>
    /// Each flag stays true from pickup until 2 s after its effect ends, the window in which layers
    /// 0 and 9 still ignore each other.
    /// </summary>
    bool bubblecheck;
    bool invinciblecheck;

    /// <summary>
    /// True only while the invincible shield is shown; childbubble checks it before turning
    /// collisions between layers 0 and 9 back on.
    /// </summary>
    public static bool invincibleactive;

    public bool bubblecollision;
    public bool invinciblecollision;
    public bool megnetcollision;

    /// <summary>
    /// The two thresholds alternate. For example, upgrading past 50 sets the downgrade point to
    /// 100, and downgrading past 100 sets the next upgrade point to 150.
    /// </summary>
    private int upgradescore = 50;
    private int downgradescore = 50;
    /// <summary>
    /// Length in seconds shared by the magnet, bubble and invincible-star effects.
    /// </summary>
    public float instantiatetimer;

    /// <summary>
    /// The score truncated to a whole number, so 12.9 shows as 12; this is also the value compared
    /// with the stored best.
    /// </summary>
    int displayscore;

    public static bool invinciblechecktochange;

    // Use this for initialization
    void Start()
    {
        // Statics keep their values across scene loads, so the run's shared state is reset here.
        hidebubble = true;
        invincibleactive = false;
        invinciblecheck = false;
        invinciblechild.SetActive(false);
        explosion1.SetActive(false);

        newbubblechild.SetActive(false);
        
        megnet1 = 0;

        bubblestaytimer = 0.0f;
        bubblestaytimer1 = 0.0f;

        coin = 0;     

        blast1 = false;
        
        upgradescore = 50;
        downgradescore = 50;

        upgraded = 0;   
       
        score = 0;

        stop = 0;    

        changeprefab = 0;

        bubblecheck = false;
               
        //Sprite change
        spriteRenderer = GetComponent<SpriteRenderer>();

        // blast1 was just set false, so this depends only on the renderer having no sprite, and
        // only then is Time.timeScale restored to 1.
        if (spriteRenderer.sprite == null && blast1 == false)
        {
            spriteRenderer.sprite = sprite2;
            Time.timeScale = 1;
        }

        //Check hi score
        if (!PlayerPrefs.HasKey("hiscore"))
        {
            // On first run the key is created with 0; otherwise the stored best is loaded for
            // later comparison.
            PlayerPrefs.SetInt("hiscore", 0);
        }

        else
        {
            hiscore1 = PlayerPrefs.GetInt("hiscore");            
        }

        //Coin store
        if (!PlayerPrefs.HasKey("remainingcoins"))
        {
            // Same pattern for the coin total carried between runs.
            PlayerPrefs.SetInt("remainingcoins", 0);
        }

        else
        {
            totalcoins1 = PlayerPrefs.GetInt("remainingcoins");            
        }
    }

    // Update is called once per frame
    void Update()
    {        
        // Nothing scores, moves or expires until replay sets gamestart after a tap on the player.
        if (spawninghurdles.gamestart == true)
        {
            if (hidebubble == false)
            {
                newbubblechild.SetActive(false);
                hidebubble = true;
            }           

            //Score
            score = score + (Time.deltaTime * 2);

            displayscore = (int)score;

            score1.text = "Score:" + displayscore.ToString("f0");          

            cointext.text = " Coin:" + coin.ToString("f0");

            //Megnet
            megnettimer = megnettimer + Time.deltaTime;

            // megnettimer is reset to 0 on every magnet pickup, so this fires instantiatetimer
            // seconds after the latest one.
            if (megnettimer > instantiatetimer)
            {
                // When the magnet runs out, the look goes back to the one changeprefab stands for.
                if (megnet1 == 1)
                {
                    spriteRenderer.sprite = changeprefab == 1 ? sprite1 : sprite2;
                }

                megnet1 = 0;
            }

            // The magnet look is reapplied every frame. The upgrade and downgrade checks are
            // skipped meanwhile, so a threshold crossed during a magnet takes effect once it ends.
            if (megnet1 == 1)
            {
                spriteRenderer.sprite = sprite3;
            }

            //Invinciblestar
            bubblestaytimer1 = bubblestaytimer1 + Time.deltaTime;

            // When the time is up, the shield is hidden and invincibleactive is cleared. Layers 0
            // and 9 keep ignoring each other for 2 more seconds, and only then does
            // invinciblecheck end.
            if (bubblestaytimer1 > instantiatetimer)
            {
                if (invinciblecheck == true)
                {
                    invinciblechild.SetActive(false);
                    invincibleactive = false;

                    if (bubblestaytimer1 > (instantiatetimer + 2))
                    {
                        Physics2D.IgnoreLayerCollision(0, 9, false);
                        invinciblecheck = false;
                    }

                    invinciblechecktochange = false;

                    // Restores the sorting order that was lowered to -1 on pickup.
                    GetComponent<SpriteRenderer>().sortingOrder = 2;
                }
            }

            //Bubble
            bubblestaytimer = bubblestaytimer + Time.deltaTime;

            // The bubble follows the same timing, but collisions are left off if the invincible
            // shield is still shown, since that shield needs them ignored.
            if (bubblestaytimer > instantiatetimer)
            {
                if (bubblecheck == true)
                {
                    newbubblechild.SetActive(false);
                    
                    if (bubblestaytimer > (instantiatetimer + 2))
                    {
                        if (invinciblechild.activeInHierarchy == false)
                        {
                            Physics2D.IgnoreLayerCollision(0, 9, false);
                        }

                        bubblecheck = false;
                    }
                }
            }                                                                           

            // The score-based look changes only while no magnet is active and no invincible effect
            // is running.
            if (megnet1 == 0)
            {
                //Upgrade the player with increase in score
                if ((score > upgradescore) && upgraded == 0 && invinciblecheck == false)
                {
                    spriteRenderer.sprite = sprite1;
                    changeprefab = 1;
                    downgradescore = upgradescore + 50;
                    upgraded = 1;
                }

                //Downgrade the player with increase in score
                if ((score > downgradescore) && upgraded == 1 && invinciblecheck == false)
                {
                    spriteRenderer.sprite = sprite2;
                    changeprefab = 0;
                    upgradescore = downgradescore + 50;
                    upgraded = 0;
                }
            }

            //Movement
            if (Input.GetMouseButton(0))
            {
                // Moves by 20 times the offset from the player to the pointer's world point per
                // second, in the player's local axes, so farther touches move faster. For example,
                // a 1-unit offset at 60 fps moves about 0.33 units that frame.
                Vector2 touchPos;
                touchPos = new Vector2(transform.position.x, transform.position.y);

                shootDirection = Input.mousePosition;

                shootDirection = Camera.main.ScreenToWorldPoint(shootDirection);

                shootDirection -= touchPos;

                transform.Translate(shootDirection * 20 * Time.deltaTime);
            }

            //High score saving to device in case of gameover
            timecheck = timecheck + Time.deltaTime;

            // Every trigger contact sets timecheck1 0.3 s ahead, so once blast1 is set, game over
            // comes about 0.3 s after the last contact.
            if (blast1 == true && timecheck > timecheck1)
            {
                Time.timeScale = 0;

                // Coins and the high score are saved before stop is set and the scene changes.
                highscorefunction();

                stop = 1;

                //Game over scene
                Application.LoadLevel("gameover");
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Any contact moves the game-over moment, not only a fatal one.
        timecheck1 = timecheck + 0.3f;

        //Explosion
        if (newbubblechild.activeInHierarchy == false && coll.gameObject.tag == "minusenemy")
        {
            // Only an active bubble shield keeps a "minusenemy" contact from exploding the player.
            explosion1.SetActive(true);
            // Clearing the sprite leaves only explosion1 visible.
            spriteRenderer.sprite = null;
            blast1 = true;
        }

        if (coll.gameObject.tag == "megnet")
        {
            megnetcollision = true;
            Destroy(coll.gameObject);
            // A new magnet restarts the timer rather than adding time.
            megnet1 = 1;
            megnettimer = 0;
        }

        if (coll.gameObject.tag == "bubble")
        {
            bubblecollision = true;
            Destroy(coll.gameObject);
            bubblecheck = true;
            // Collisions between layers 0 and 9 stay off until Update turns them back on, 2 s
            // after the bubble ends.
            Physics2D.IgnoreLayerCollision(0, 9, true);
           
            newbubblechild.SetActive(true);

            bubblestaytimer = 0;
        }

        if (coll.gameObject.tag == "inviciblestar")
        {
            invinciblecollision = true;

            invinciblechild.SetActive(true);

            Destroy(coll.gameObject);

            Physics2D.IgnoreLayerCollision(0, 9, true);

            // A star picked up during an active one restarts the timer.
            bubblestaytimer1 = 0;

            invincibleactive = true;

            invinciblecheck = true;

            invinciblechecktochange = true;
            // Order -1 draws the player behind sprites with order 0 or above in its sorting layer.
            GetComponent<SpriteRenderer>().sortingOrder = -1;
        }
    }

    /// <summary>
    /// Adds this run's coins to the stored total and saves displayscore as the new best when it is
    /// higher. It is called from Update at game over.
    /// </summary>
    void highscorefunction()
    {
        //coins storing
        if (!PlayerPrefs.HasKey("remainingcoins"))
        {
            PlayerPrefs.SetInt("remainingcoins", 0);
        }
        else
        {
            totalcoins1 = PlayerPrefs.GetInt("remainingcoins");
            totalcoins1 = totalcoins1 + coin;
            PlayerPrefs.SetInt("remainingcoins", totalcoins1);            
        }

        //store hi score
        if (!PlayerPrefs.HasKey("hiscore"))
        {
            PlayerPrefs.SetInt("hiscore", 0);
        }

        else
        {
            hiscore1 = PlayerPrefs.GetInt("hiscore");
        }

        //Check hi score
        if (displayscore > hiscore1)
        {
            // For example, a displayscore of 87 against a stored 60 saves 87; an equal score
            // writes nothing.
            hiscore1 = displayscore;
            PlayerPrefs.SetInt("hiscore", hiscore1);
        }
    }
}
