/*
 * Animates a coin by swapping two sprites, scrolls it down with the hurdles, pulls it toward the
 * player when close, and on contact with the "player" tag adds one to plusmovement.coin and
 * destroys itself. The pull radius is 3 units normally and spawninghurdles.megnetrange while
 * plusmovement.megnet1 is 1.
 */
using UnityEngine;

public class coinmovement : MonoBehaviour {
    GameObject bluestar;
    public GameObject player;
    bool colk;

    public Sprite sprite1coin;
    public Sprite sprite2coin;
    /// <summary>
    /// Static, so every coin shares this one reference, which is why Update fetches this coin's own
    /// renderer again before each sprite change.
    /// </summary>
    static SpriteRenderer spriteRenderer;
    float time = 0;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("player");

        colk = false;
        spriteRenderer = GetComponent<SpriteRenderer>();

        if (spriteRenderer.sprite == null)
        {
            spriteRenderer.sprite = sprite1coin;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (plusmovement.stop == 1)
        {
            Time.timeScale = 0;
        }

        // The timer cycles through about 0 to 0.4 s: below 0.2 s it shows sprite2coin and from 0.2
        // s it shows sprite1coin. The reset comes after the sprite is chosen, so each sprite holds
        // for roughly 0.2 s.
        time += Time.deltaTime;

        if (time < 0.2f)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            spriteRenderer.sprite = sprite2coin;
        }

        if (time >= 0.2f)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            spriteRenderer.sprite = sprite1coin;
        }

        if (time > 0.4f)
        {
            time = 0;
        }

        //Movement
        Vector3 pos = transform.position;
        pos.y = pos.y-spawninghurdles.hurdlesspeed;
        transform.position = pos;

        if (transform.position.y < -7f)
        {
            Destroy(gameObject);
        }

        if (transform.position.y > 4f && colk == true)
        {
            Destroy(gameObject);
        }

        // The coin moves at 10 units per second toward the player, for example whenever it is
        // within 3 units and no magnet is active.
        if (plusmovement.megnet1 == 0 && (Vector3.Distance(transform.position, player.transform.position) < 3))
        {
            transform.position = Vector3.MoveTowards(transform.position, player.transform.position, Time.deltaTime * 10);
        }

        if (plusmovement.megnet1 == 1 && (Vector3.Distance(transform.position, player.transform.position) < spawninghurdles.megnetrange))
        {
            transform.position = Vector3.MoveTowards(transform.position, player.transform.position, Time.deltaTime * 10);
        }
    }

    void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "player")
		{
            plusmovement.coin++;
			Destroy (gameObject);
		}
	}
}
