using UnityEngine;

public class sortparticle : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// A sorting layer named "2" must exist in the project.
		particleSystem.renderer.sortingLayerName = "2";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
