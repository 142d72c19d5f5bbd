/*
 * Saves a purchased item as owned under its name in PlayerPrefs, subtracts its price from the
 * saved coin total, then refreshes the coin display on globalcoins.
 */
using UnityEngine;

public class AllTheGenericItemsCallback : MonoBehaviour {


	public Transform globalcoins;

	public void clickedonitem(int noOfCoins, string name){

		Debug.Log (name);
		PlayerPrefs.SetInt(name,1);
		print ("epended "+noOfCoins+"coins and purchased item"+name);
		removecoins (noOfCoins);
	}

	void removecoins(int coins){
		PlayerPrefs.SetInt ("remainingcoins", PlayerPrefs.GetInt("remainingcoins")-coins);

		globalcoins.GetComponent<showcoins> ().showremainingcoins ();
	}

	public void clickedoncoinsadditem(){

		Application.LoadLevel("buy coins scene");

	}

}
