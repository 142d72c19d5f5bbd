/*
 * Builds a horizontal shop row once at Start. It first finds its anchor children by name, then for
 * each index it creates an image, a name label, a price label and a buy button as children, ten
 * units apart in x. A button is disabled and faded when its item cannot be bought again and
 * PlayerPrefs holds 1 under the button's name. Once the row exists, the count and the rebuy flags
 * go to genericItemsSceneController, which turns them into camera stops and uses the flags when a
 * purchase is made.
 */
using UnityEngine;

public class createGenericItemsScript : MonoBehaviour
{
	/// <summary>
	/// Must not exceed the length of any of the four arrays below, since the loop indexes all of
	/// them with the same counter.
	/// </summary>
	public int totalNoOfSprites;
	public Sprite[] alltheimages;
	public string[] allthetext1;
	/// <summary>
	/// Prices. They are shown as label text, and the scene controller later parses that text back
	/// to compare it against the coins.
	/// </summary>
	public int[] allthetext2;
	public bool[] canbuyagain;

	private Transform imgplace;
	private Transform text1place;
	private Transform text2place;
	private Transform buyplace;
	public int font_size;
	public Font char_font;
	public Material font_mat;
	public Transform option_controller;
	public Sprite buy_button;

	// Use this for initialization
	void Start ()
	{
		// Only direct children are checked. A missing anchor leaves its field null, and
		// createoptions fails when it first reads that anchor.
		foreach (Transform child in transform)
		{
			if (child.gameObject.name == "imageplace")
			{
				imgplace = child;
			}
			if (child.gameObject.name == "buyplace") 
			{
				buyplace = child;
			}
			if (child.gameObject.name == "tex_place1") 
			{
				text1place = child;	
			}

			if (child.gameObject.name == "tex_place2") 
			{
				text2place = child;	
			}
		}

		createoptions ();
			
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void createoptions ()
	{
		int xoffset = 10;
		for (int i = 0; i < totalNoOfSprites; i++) {
			
			
			Transform a = new GameObject ().transform;

			Transform pic = Instantiate (a, new Vector3 (xoffset * i, imgplace.position.y, 0), Quaternion.identity);
			pic.parent = transform;
			// This is set after parenting, so this local position is the one that sticks; the
			// world position passed to Instantiate is overwritten.
			pic.localPosition = new Vector3 (xoffset * i, imgplace.position.y, 0);
			pic.gameObject.name = "Image" + i;
			pic.gameObject.AddComponent<SpriteRenderer> ();
			pic.gameObject.GetComponent<SpriteRenderer> ().sprite = alltheimages [i];
			Destroy (a.gameObject);

			Transform c = new GameObject ().transform;

			Transform text1 = Instantiate (c, text1place.transform.localPosition, Quaternion.identity);
			text1.parent = transform;
			text1.localPosition = new Vector3 (xoffset * i, text1place.localPosition.y,text1place.localPosition.z);
			text1.gameObject.AddComponent<TextMesh> ();
			text1.GetComponent<TextMesh> ().alignment = TextAlignment.Center;
			text1.GetComponent<TextMesh> ().anchor = TextAnchor.MiddleCenter;
			text1.GetComponent<TextMesh> ().characterSize = 0.1f;
		
			text1.GetComponent<TextMesh> ().fontSize = font_size;
			text1.GetComponent<TextMesh> ().font = char_font;
			text1.GetComponent<MeshRenderer> ().material = font_mat;
			text1.GetComponent<TextMesh> ().text = allthetext1 [i];
			text1.gameObject.name = "Items" + i + "text1";
			Destroy (c.gameObject);

			Transform d = new GameObject ().transform;

			Transform text2 = Instantiate (d, text2place.transform.localPosition, Quaternion.identity);
			text2.parent = transform;
			text2.localPosition = new Vector3 (xoffset * i, text2place.localPosition.y,text2place.localPosition.z);
			text2.gameObject.AddComponent<TextMesh> ();
			text2.GetComponent<TextMesh> ().alignment = TextAlignment.Center;
			text2.GetComponent<TextMesh> ().anchor = TextAnchor.MiddleCenter;
			text2.GetComponent<TextMesh> ().characterSize = 0.1f;
			text2.GetComponent<TextMesh> ().fontSize = font_size;
			text2.GetComponent<TextMesh> ().font = char_font;
			text2.GetComponent<TextMesh> ().color = new Color( 206.0f/255.0f, 152.0f/255.0f, 58.0f/255.0f);
			text2.GetComponent<MeshRenderer> ().material = font_mat;
			// Concatenating with an empty string gives the plain decimal form, e.g. 250 becomes
			// "250", which the controller's int.Parse reads back.
			text2.GetComponent<TextMesh> ().text = ""  + allthetext2 [i];
			text2.gameObject.name = "Items" + i + "text2";
			Destroy (d.gameObject);

			Transform e = new GameObject ().transform;

			Transform but = Instantiate (e, new Vector3 (xoffset * i, buyplace.position.y, 0), Quaternion.identity);
			but.parent = transform;
			but.localPosition = new Vector3 (xoffset * i, buyplace.position.y, 0);
			but.gameObject.AddComponent<BoxCollider> ();
			but.GetComponent<BoxCollider> ().size = new Vector3 (4.39f, 1.45f, 1f);
			but.gameObject.AddComponent<butbutscript> ();
			but.GetComponent<butbutscript> ().text_assosiated = text2;
			but.GetComponent<butbutscript> ().buttonnumber = i;
			// e.g. "Buy 2 generic items scene1". The controller finds buttons by the word Buy, and
			// the same name keys the PlayerPrefs flag, one per scene and index.
			but.gameObject.name = "Buy " + i + " " + Application.loadedLevelName;
			but.gameObject.AddComponent<SpriteRenderer> ();
			but.gameObject.GetComponent<SpriteRenderer> ().sprite = buy_button;

			if(canbuyagain[i])
			{
				
			}

			else
			{
			// GetInt yields 0 for a missing key, so only a stored 1 disables and fades the button.
			if (PlayerPrefs.GetInt (but.gameObject.name) == 1) {
				but.gameObject.GetComponent<BoxCollider> ().enabled = false;
				but.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
			}
			}

			Destroy (e.gameObject);

		}

		// Sends the same array reference the controller will index by buttonnumber.
		option_controller.GetComponent<genericItemsSceneController>().addcampositions(totalNoOfSprites,canbuyagain);

	}


}
