/*
 * On start, fills three text meshes from plusmovement's score, high score and coin total, with the
 * score cast to int first.
 */
using UnityEngine;

public class getscorestogameover : MonoBehaviour {
	
	public TextMesh hiscoregameover;
	public TextMesh scoregameove;
	public TextMesh totlecoingameover;
	
	int displayscore;
	
	// Use this for initialization
	void Start () {
		
		
		displayscore = (int)plusmovement.score;
		scoregameove.text = "Score: " + displayscore.ToString("f0");
		hiscoregameover.text = "High Score: " + plusmovement.hiscore1.ToString("f0");
		totlecoingameover.text = "Total Coins: "+ plusmovement.totalcoins1.ToString("f0");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
