using UnityEngine;

public class bgitem4 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 temp = transform.position;
		// Falls bgspeed every frame, not scaled by time; destroyed below y -12.
		temp.y -= spawninghurdles.bgspeed;
		transform.position = temp;
		
		if (transform.position.y < -12f) {
			Destroy(this.gameObject);
		}
	}
}
