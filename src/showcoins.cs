/*
 * Shows the "remainingcoins" preference as a digit-grouped number in this object's TextMesh,
 * checking it every frame and redrawing only when it changes.
 */
using UnityEngine;

public class showcoins : MonoBehaviour {
	private int oldcoins;
	private int startingcoins; 
	private int mynoofcoins;
	// Use this for initialization
	void Start () {
		oldcoins = PlayerPrefs.GetInt("remainingcoins");
		startingcoins = PlayerPrefs.GetInt("remainingcoins");
		// A stored count of zero, or a missing key, leaves the existing text as it is.
		if (startingcoins!=0)
			setcoins(startingcoins);
	}
	
	public void setcoins (int noofcoins) {
		mynoofcoins = noofcoins;
		showthecoins();
	}

	public void showremainingcoins () {
		startingcoins = PlayerPrefs.GetInt("remainingcoins");
		print(startingcoins);
		setcoins(startingcoins);
	}

	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt("remainingcoins") != oldcoins) {
			showremainingcoins();
			oldcoins = PlayerPrefs.GetInt("remainingcoins");
		}
	}

	private void showthecoins() {
		// For example, 12345 becomes "12,345" under a comma-grouping culture.
		string thecoins = string.Format("{0:n0}",mynoofcoins);
		GetComponent<TextMesh>().text = thecoins;
	}
}
