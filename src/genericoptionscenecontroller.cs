/*
 * Pages the main camera across the options row in the same way as genericItemsSceneController,
 * with stops 10 units apart, per-frame arrow sprites and 0.1 * multiplyingfactor steps.
 * Differences: a back tap at the first stop or a next tap at the last stop loads mainstorescene. A
 * tapped item is dispatched by its exact name to an allthegenericoptionscallback handler, and the
 * coins icon calls its store handler.
 */
using UnityEngine;

public class genericoptionscenecontroller : MonoBehaviour
{

	bool leftclicked;
	bool rightclicked;

	bool movingleft;
	bool movingright;

	bool lastpos;

	public Camera othercam;

	float[] allthecampositions;

	float prevpos;
	float currpos;

	public float multiplyingfactor = 1.0f;
	
	bool firstpos = true;
	/// <summary>
	/// Target for the next right slide; 10 matches stop 1 while the camera starts at stop 0.
	/// </summary>
	float nextpos = 10;

	int curr_pos_index = 0;

	/// <summary>
	/// Stays false until createoptionsscript calls addcampositions, so Update does no work before
	/// then.
	/// </summary>
	bool totalposset = false;

	public SpriteRenderer lefttick;
	public SpriteRenderer righttick;

	public Sprite lefttick_sprite;
	public Sprite righttick_sprite;
	public Sprite cross_sprite;

	public Transform allthefunccallbacks;

	// Use this for initialization
	void Start ()
	{

		
	}

	public void addcampositions(int number)
	{
		totalposset = true;
		allthecampositions = new float[number];
		for (int i = 0; i < number; i++) {
			// With three items the stops are 0, 10 and 20, which match the image columns.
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

			// A cross marks an end stop where the press loads mainstorescene instead of sliding.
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
				// Steps left until x is no longer above prevpos, then lowers the index. Because of
				// float steps, the camera can rest slightly past the stop.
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
						// Stop 0 has no left neighbour, so prevpos stays at 0.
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
				// Steps right until x reaches nextpos. Arriving at stop 1 of 0, 10 and 20 sets
				// prevpos 0 and nextpos 20.
				if (Camera.main.transform.position.x < nextpos)
				{
					Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x + 0.1f * multiplyingfactor, Camera.main.transform.position.y, Camera.main.transform.position.z);
				}


				else
				{
					curr_pos_index++;

					if( curr_pos_index==allthecampositions.Length-1)
					{
						rightclicked = false;
						movingright = false;
						// At the last stop nextpos is left unchanged, and lastpos blocks further
						// right slides.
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


			// This sits before tap detection, so a press made this frame starts sliding on the
			// next frame.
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
					Application.LoadLevel ("mainstorescene");
				}
			}

			if (rightclicked == true && movingright == false)
			{
				// Starting a right slide clears any pending left press, so only one direction runs
				// at a time.
				if (lastpos == false)
				{
					movingright = true;
					leftclicked = false;
					movingleft = false;


				}
				else
				{
					rightclicked = false;
					Application.LoadLevel ("mainstorescene");
				}
			}

			if (Input.GetMouseButtonDown (0))
			{
				// The main camera ray hits item images, while othercam's ray below hits the
				// overlay controls.
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

				RaycastHit hit;

				if (Physics.Raycast (ray, out hit, Mathf.Infinity))
				{
					
					// Only image objects carry colliders, so hits here come from names like Item0.
					// Names with no matching case are logged and go no further.
					if (hit.collider.gameObject.name.Contains("Item"))
					{
						Debug.Log ("object clicked " + hit.collider.gameObject.name);
						switch(hit.collider.gameObject.name)
						{
						case "Item0":
							allthefunccallbacks.GetComponent<allthegenericoptionscallback>().clickedonfirstitem();
							break;

						case "Item1":
							allthefunccallbacks.GetComponent<allthegenericoptionscallback>().clickedonseconditem();
							break;

						case "Item2":
							allthefunccallbacks.GetComponent<allthegenericoptionscallback>().clickedonthirditem();
							break;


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
						// Opens the coins scene through the callback.
						allthefunccallbacks.GetComponent<allthegenericoptionscallback>().clickedstore();
					}
					
					// A back tap is taken only when no left slide is running.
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
