using UnityEngine;

public class newbubble : MonoBehaviour {

	float zRotation = .5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.eulerAngles += new Vector3 (0f, 0f, zRotation);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "minusenemy") {	
			Destroy (other.gameObject);
			// Collisions between layers 0 and 9 are turned back on only while invincibility is
			// inactive.
			if(!plusmovement.invincibleactive){
			Physics2D.IgnoreLayerCollision(0, 9, false);	
			}
			plusmovement.hidebubble = false;
		}
	}
}
