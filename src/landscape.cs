using UnityEngine;

public class landscape : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		char[] delimi = new char[] {' ',','};              // Define delimiters
		string divstr = SystemInfo.deviceModel;        // 'Split' works on strings
		
		// The device model is split on spaces and commas. Landscape-left is forced only when some
		// piece is exactly "360".
		string[] split = divstr.Split (delimi);   // Returns the split items in an array 
		
		print (split);
		foreach (string st in split) 
		{
			print(st);
			if(st == "360"){
				Screen.orientation = ScreenOrientation.LandscapeLeft;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
