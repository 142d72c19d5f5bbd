/*
 * Scrolls a hurdle down by the shared hurdle speed each frame and destroys it below y = -7. Its
 * sprite follows plusmovement.changeprefab: 1 shows sprite1prefab and 0 shows sprite2prefab.
 */
using UnityEngine;

public class hurdlesmovement : MonoBehaviour
{
    public Sprite sprite1prefab;
    public Sprite sprite2prefab;

    private SpriteRenderer spriteRenderer;

    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        // Falls back to sprite2prefab, which matches changeprefab's starting value of 0 in
        // plusmovement.Start.
        if (spriteRenderer.sprite == null)
        {
            spriteRenderer.sprite = sprite2prefab;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (plusmovement.stop == 1)
        {
            Time.timeScale = 0;
        }

        if (plusmovement.changeprefab == 1)
        {
            spriteRenderer.sprite = sprite1prefab;
        }

        if (plusmovement.changeprefab == 0)
        {
            spriteRenderer.sprite = sprite2prefab;
        }

        //Movement
        Vector3 pos = transform.position;
        pos.y = pos.y-spawninghurdles.hurdlesspeed;
        transform.position = pos;

        //Destroy
        if (transform.position.y < -7f)
        {
            Destroy(gameObject);
        }
    }
}
