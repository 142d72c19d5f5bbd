/*
 * Click handlers for the options screen, called by genericoptionscenecontroller after it matches a
 * tapped object's name. Each of the first three item handlers loads its own items scene, and the
 * store handler loads the coins scene.
 */
using UnityEngine;

public class allthegenericoptionscallback : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	public void clickedonfirstitem ()
	{
		Application.LoadLevel ("generic items scene");
		Debug.Log("clicked on first item from func");

	}

	public void clickedonseconditem ()
	{
		Application.LoadLevel ("generic items scene1");

	}

	public void clickedonthirditem ()
	{
		Application.LoadLevel ("generic items scene2");

	}

	public void clickedonfourthitem ()
	{
	}

	public void clickedonfifthitem ()
	{
	}

	public void clickedonsixthitem ()
	{
	}

	public void clickedonseventhitem ()
	{
	}

	public void clickedoneighthitem ()
	{
	}

	public void clickedonninthitem ()
	{
	}

	public void clickedstore() {
		Application.LoadLevel ("buy coins scene");
	}

}
