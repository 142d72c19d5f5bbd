using UnityEngine;

public class blinkinglog : MonoBehaviour {
	bool turnclockwise = false;
	float pulsetimer; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.eulerAngles.z > 5){
			turnclockwise = false;
		}

		
		if(transform.eulerAngles.z < 355){
			turnclockwise = true;
		}
		
		
		if(turnclockwise){
			Vector3 tempangle = transform.eulerAngles;
			tempangle.z -= 1;
			transform.eulerAngles = tempangle;
			
		}
		
		if(!turnclockwise){
			Vector3 tempangle = transform.eulerAngles;
			tempangle.z += 1;
			transform.eulerAngles = tempangle;
		}
		
		// pulsetimer cycles every 0.6 s. The scale shrinks by 0.005 per frame for the first 0.3 s,
		// then grows by the same step, which makes the pulse.
		pulsetimer += Time.deltaTime;
		
		if(pulsetimer > 0f && pulsetimer < 0.3f){
			transform.localScale = transform.localScale - new Vector3(0.005f,0.005f,0f);    
		}
		if(pulsetimer < 0.6f && pulsetimer > 0.3f){
			transform.localScale = transform.localScale + new Vector3(0.005f,0.005f,0f);    
		}
		
		if(pulsetimer > 0.6f){
			pulsetimer = 0f;
		}
		
		
		
		
	}
}
