/*
 * Pages the main camera across the shop row and handles taps in the items scene. Once
 * addcampositions supplies the count, each frame recomputes the first and last flags from the stop
 * index and sets the arrow sprites. It then advances any slide in progress, starts a requested
 * slide, and reads a new tap. Taps go through two raycasts: the main camera finds buy buttons,
 * whose price label is checked against the stored coins, and othercam finds the arrows and the
 * coins icon. A back tap at the first stop or a next tap at the last stop loads the options scene
 * instead of sliding.
 */
using UnityEngine;

public class genericItemsSceneController : MonoBehaviour
{

	/// <summary>
	/// A back or next press that is waiting to start or is still running.
	/// </summary>
	bool leftclicked;
	bool rightclicked;

	bool movingleft;
	/// <summary>
	/// True while the camera is sliding in that direction.
	/// </summary>
	bool movingright;

	bool lastpos;

	public Camera othercam;

	/// <summary>
	/// Camera x stops, one per item, filled by addcampositions.
	/// </summary>
	float[] allthecampositions;

	float prevpos;
	float currpos;

	/// <summary>
	/// Step per frame is 0.1 * multiplyingfactor units, so at 1.0 a 10-unit page takes about 100
	/// frames.
	/// </summary>
	public float multiplyingfactor = 1.0f;
	
	bool firstpos = true;
	/// <summary>
	/// The x targets of a left or right slide. nextpos starts at 10, which is stop 1, because the
	/// camera begins at stop 0.
	/// </summary>
	float nextpos = 10;

	int curr_pos_index = 0;

	/// <summary>
	/// Update does no work until addcampositions has run.
	/// </summary>
	bool totalposset = false;

	public SpriteRenderer lefttick;
	public SpriteRenderer righttick;

	public Sprite lefttick_sprite;
	public Sprite righttick_sprite;
	public Sprite cross_sprite;

	public Transform allthefunccallbacks;

	/// <summary>
	/// Indexed by a button's buttonnumber to decide whether a bought item stays clickable.
	/// </summary>
	bool[] CanbuyAgain;

	// Use this for initialization
	void Start ()
	{

	}

	public void addcampositions(int number,bool[] canbuyarr)
	{
		CanbuyAgain = canbuyarr;
		totalposset = true;
		allthecampositions = new float[number];
		for (int i = 0; i < number; i++) {
			// Stops at 10 * i line up with createGenericItemsScript's columns, e.g. three items
			// give 0, 10 and 20.
			allthecampositions [i] = 10 * i;
		}
	
	}

	// Update is called once per frame
	void Update ()
	{

		if (totalposset) {


			if (curr_pos_index == 0)
			{
				firstpos = true;
			}
			else
			{
				firstpos = false;
			}

			if (curr_pos_index == allthecampositions.Length - 1)
			{
				lastpos = true;

			}
			else
			{
				lastpos = false;
			}

			// The ends show the cross sprite, because a press there leaves the scene rather than
			// sliding.
			if (curr_pos_index == 0 && lefttick.sprite != cross_sprite)
			{
				lefttick.sprite = cross_sprite;
			}
			else if (lefttick.sprite != lefttick_sprite && curr_pos_index != 0)
			{
				lefttick.sprite = lefttick_sprite;
			}

			if (curr_pos_index == allthecampositions.Length - 1 && righttick.sprite != cross_sprite)
			{
				righttick.sprite = cross_sprite;
			}
			else if (righttick.sprite != righttick && curr_pos_index != allthecampositions.Length - 1)
			{
				righttick.sprite = righttick_sprite;
			}

			if (leftclicked == true && movingleft == true && firstpos == false)
			{
				// Steps left until x reaches prevpos, then moves the index down and picks new
				// neighbours. With stops 0, 10 and 20, a slide from index 2 aims at 10, then sets
				// prevpos 0 and nextpos 20.
				if (Camera.main.transform.position.x > prevpos)
				{

					Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x - 0.1f * multiplyingfactor, Camera.main.transform.position.y, Camera.main.transform.position.z);

				}

				else
				{
					curr_pos_index--;
					if(curr_pos_index==0)
					{
						leftclicked = false;
						movingleft = false;	
						// Index 0 has no left neighbour, so prevpos is set to 0 itself.
						prevpos=0;
						nextpos=allthecampositions[curr_pos_index+1];
					}
					else
					{

					leftclicked = false;
					movingleft = false;
					prevpos = allthecampositions [curr_pos_index - 1];

					nextpos=allthecampositions[curr_pos_index+1];

					}

				}
			}

			if (rightclicked == true && movingright == true && lastpos == false)
			{
				if (Camera.main.transform.position.x < nextpos)
				{
					Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x + 0.1f * multiplyingfactor, Camera.main.transform.position.y, Camera.main.transform.position.z);
				}


				else
				{
					curr_pos_index++;

					// The last stop has no right neighbour, so nextpos keeps its old value.
					if( curr_pos_index==allthecampositions.Length-1)
					{
						rightclicked = false;
						movingright = false;
						prevpos = allthecampositions [curr_pos_index - 1];

					}

					else
					{
					
					rightclicked = false;
					movingright = false;
					prevpos=allthecampositions[curr_pos_index-1];
					
					nextpos=allthecampositions[curr_pos_index+1];
						
					}

				}



			}


			// This runs before tap detection below, so a slide starts on the frame after the
			// press.
			if (leftclicked == true && movingleft == false)
			{
				if (firstpos == false)
				{
					movingleft = true;
					// The latest press wins: a slide the other way would cancel this one out.
					rightclicked = false;
					movingright = false;

				}
				else
				{
					leftclicked = false;
					Application.LoadLevel ("generic options scene");
				}
			}

			if (rightclicked == true && movingright == false)
			{
				if (lastpos == false)
				{
					movingright = true;
					leftclicked = false;
					movingleft = false;


				}
				else
				{
					rightclicked = false;
					Application.LoadLevel ("generic options scene");
				}
			}

			// Both raycasts run for the same click, so one tap can reach a buy button and an
			// overlay control.
			if (Input.GetMouseButtonDown (0))
			{
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

				RaycastHit hit;

				if (Physics.Raycast (ray, out hit, Mathf.Infinity))
				{
					
					// Any hit object whose name contains Buy is treated as a buy button.
					if (hit.collider.gameObject.name.Contains("Buy"))
					{

						// Holding the price is enough to buy.
						if(PlayerPrefs.GetInt("remainingcoins") >= int.Parse(hit.collider.gameObject.GetComponent<butbutscript>().text_assosiated.GetComponent<TextMesh>().text))
						{
						Debug.Log ("object clicked " + hit.collider.gameObject.name);
						// The price comes from int.Parse on the label text, which throws if that
						// text is not a plain integer. The price and the button name are passed to
						// the callback.
						allthefunccallbacks.GetComponent<AllTheGenericItemsCallback>().clickedonitem(int.Parse(hit.collider.gameObject.GetComponent<butbutscript>().text_assosiated.GetComponent<TextMesh>().text),hit.collider.gameObject.name);
					
								// Items that cannot be rebought get the same disabled, faded look
								// that createGenericItemsScript gives them on load.
								if(!CanbuyAgain[hit.collider.gameObject.GetComponent<butbutscript>().buttonnumber])
								{
									hit.collider.gameObject.GetComponent<BoxCollider> ().enabled =false;
									hit.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.2f);
								}

						}
					else
					{
						// Requires an object named WearKit carrying a WearKit component in the
						// scene.
						GameObject.Find("WearKit").GetComponent<WearKit>().ShowToast("Insufficient coins");
						}

					}

				}

				Ray ray1 = othercam.ScreenPointToRay (Input.mousePosition);

				RaycastHit hit1;

				if (Physics.Raycast (ray1, out hit1, Mathf.Infinity))
				{
					if (hit1.collider.gameObject.name == "coins-plus-icon")
					{
						Debug.Log ("object clicked " + hit1.collider.gameObject.name);
						allthefunccallbacks.GetComponent<AllTheGenericItemsCallback>().clickedoncoinsadditem();
					}
					
					// A press is ignored while a slide in the same direction is still running.
					if (hit1.collider.gameObject.name == "back-arrow" && movingleft == false)
					{
						
						leftclicked = true;
						Debug.Log ("object clicked " + hit1.collider.gameObject.name);
					}

			
					if (hit1.collider.gameObject.name == "next-arrow" && movingright == false)
					{
						rightclicked = true;
						Debug.Log ("object clicked " + hit1.collider.gameObject.name);
					}
				}
			}
		}

	}
}
