/*
 * Builds the options row once at Start. After finding its two label anchors among its children, it
 * creates a clickable image plus two text labels for each index, ten units apart in x. It then
 * reports the count to genericoptionscenecontroller so that it can set one camera stop per column.
 */
using UnityEngine;

public class createoptionsscript : MonoBehaviour
{
	/// <summary>
	/// Must not exceed the length of alltheimages, allthetext1 or allthetext2, since the loop
	/// indexes them together.
	/// </summary>
	public int totalNoOfSprites;
	public Sprite[] alltheimages;
	public string[] allthetext1;
	public string[] allthetext2;

	private Transform text1place;
	private Transform text2place;
	public int font_size;
	public Font char_font;
	public Material font_mat;
	public Transform option_controller;

	// Use this for initialization
	void Start ()
	{
		// Only direct children named tex_place1 or tex_place2 are used. Without them, the label
		// code fails on a null field.
		foreach (Transform child in transform)
		{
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
		// Column i sits at x = 10 * i, e.g. the third item at 20, which matches the controller's
		// stops.
		int xoffset = 10;
		for (int i = 0; i < totalNoOfSprites; i++) {
			

			Transform a = new GameObject ().transform;

			Transform pic = Instantiate (a, new Vector3 (xoffset * i, 0, 0), Quaternion.identity);
			pic.parent = transform;
			pic.localPosition = new Vector3 (xoffset * i, 0, 0);
			// The collider lets the controller's raycast hit the image. Text labels get no
			// collider, so their names, which also contain Item, are never hit.
			pic.gameObject.AddComponent<SphereCollider> ();
			pic.GetComponent<SphereCollider> ().radius = 2.71f;
			// The controller's switch acts only on Item0, Item1 and Item2. Taps on later items are
			// logged and go no further.
			pic.gameObject.name = "Item" + i;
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
			text2.GetComponent<MeshRenderer> ().material = font_mat;
			text2.GetComponent<TextMesh> ().text = allthetext2 [i];
			text2.gameObject.name = "Items" + i + "text2";
			Destroy (d.gameObject);


		}
		// option_controller must carry genericoptionscenecontroller; its Update does no work until
		// this call.
		option_controller.GetComponent<genericoptionscenecontroller>().addcampositions(totalNoOfSprites);
	}
}
