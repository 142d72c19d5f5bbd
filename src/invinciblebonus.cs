/*
 * Scrolls the invincible-star pickup down with the hurdles and destroys it below y = -5. Its
 * sprite follows plusmovement.changeprefab: 1 shows sprite8 and 0 shows sprite9.
 */
using UnityEngine;

public class invinciblebonus : MonoBehaviour
{
    public Sprite sprite8;
    public Sprite sprite9;

    private SpriteRenderer spriteRenderer;

    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        // This is replaced in the first Update, which picks sprite9 while changeprefab is still 0.
        if (spriteRenderer.sprite == null)
        {
            spriteRenderer.sprite = sprite8;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (plusmovement.changeprefab == 1)
        {
            spriteRenderer.sprite = sprite8;
        }

        if (plusmovement.changeprefab == 0)
        {
            spriteRenderer.sprite = sprite9;
        }

        if (plusmovement.stop == 1)
        {
            Time.timeScale = 0;
        }

        //Movement
        Vector3 pos = transform.position;
        pos.y = pos.y-spawninghurdles.hurdlesspeed;
        transform.position = pos;

        //Destroy
        if (transform.position.y < -5f)
        {
            Destroy(gameObject);
        }
    }
}
