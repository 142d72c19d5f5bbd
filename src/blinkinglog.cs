using UnityEngine;

public class blinkinglog : MonoBehaviour {
	bool check = false;
	float check1; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.eulerAngles.z > 5){
			check = false;
		}

		
		if(transform.eulerAngles.z < 355){
			check = true;
		}
		
		
		if(check){
			Vector3 tempangle = transform.eulerAngles;
			tempangle.z -= 1;
			transform.eulerAngles = tempangle;
			
		}
		
		if(!check){
			Vector3 tempangle = transform.eulerAngles;
			tempangle.z += 1;
			transform.eulerAngles = tempangle;
		}
		
		// check1 cycles every 0.6 s. The scale shrinks by 0.005 per frame for the first 0.3 s,
		// then grows by the same step, which makes the pulse.
		check1 += Time.deltaTime;
		
		if(check1 > 0f && check1 < 0.3f){
			transform.localScale = transform.localScale - new Vector3(0.005f,0.005f,0f);    
		}
		if(check1 < 0.6f && check1 > 0.3f){
			transform.localScale = transform.localScale + new Vector3(0.005f,0.005f,0f);    
		}
		
		if(check1 > 0.6f){
			check1 = 0f;
		}
		
		
		
		
	}
}
