/*
 * Click handlers that replace the running scene by name: the store handler opens the options
 * scene, while the coins and settings handlers both open the coins scene.
 */
using UnityEngine;

public class allthefunctioncallbacks : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	public void clickedoncoinsadditem ()
	{
		Application.LoadLevel("buy coins scene");
	}

	public void clickedstore ()
	{
		Debug.Log ("LOL GG WTF");
		Application.LoadLevel ("generic options scene");
	}


	public void clickedonsettings ()
	{
		Application.LoadLevel ("buy coins scene");

	}
	public void clickedonannouncement ()
	{
	}

}
