/*
 * While plusmovement.invinciblechecktochange is set, flips the sprite every second. changeprefab 1
 * alternates sprite5 and sprite4, and 0 alternates sprite6 and sprite7. Each pair has its own
 * timer, which is reset once it passes 2 s.
 */
using UnityEngine;

public class changinginvinciblesprite : MonoBehaviour {

public Sprite sprite4;
public Sprite sprite5;
public Sprite sprite6;
public Sprite sprite7;
	
	/// <summary>
	/// Because this is static, every instance draws on the renderer taken by the last Start.
	/// </summary>
	private static SpriteRenderer spriteRenderer;
	
	float time ;
	float time1 ;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		if(spriteRenderer.sprite == null){
			spriteRenderer.sprite = sprite4;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(plusmovement.invinciblechecktochange){
		if(plusmovement.changeprefab == 1f){
			time += Time.deltaTime;
			if(time < 1f){
				spriteRenderer.sprite = sprite5;
			}
			if(time >= 1f){
				spriteRenderer.sprite = sprite4;
			}
			
			if(time > 2f){
				time = 0;
			}
		}
		
		

		if(plusmovement.changeprefab == 0f){
			time1 += Time.deltaTime;
			if(time1 < 1f){
				spriteRenderer.sprite = sprite6;
			}
			if(time1 >= 1f){
				spriteRenderer.sprite = sprite7;
			}
			
			if(time1 > 2f){
				time1 = 0;
			}
		}
	}
	}
}
