using UnityEngine;

/// <summary>
/// Pans Camera.main along x between the entries of allthecampositions, one step per frame. The
/// arrows and coins icon are hit-tested through othercam, the panel items through Camera.main.
/// </summary>
public class mainstorecontroller : MonoBehaviour {
	// actual locations where the camera pans to
	float[] allthecampositions = new float[2] {0,10};
	private bool firstpos = true;
	private bool leftclicked, rightclicked, movingleft, movingright, lastpos;
	public Camera othercam;
	/// <summary>
	/// Starts equal to allthecampositions[1] because curr_pos_index starts at 0.
	/// </summary>
	private float nextpos = 10;
	private float prevpos;
	private float currpos;
	private int curr_pos_index;
	public SpriteRenderer lefttick, righttick;
	public Sprite lefttick_sprite, righttick_sprite, cross_sprite;
	public float multiplyingfactor = 1;
	public Transform func_callbacks;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// if current pos is the first one then set firstpos value to true otherwise the movingleft wont happen and itll get executed
		if (curr_pos_index == 0) {
			firstpos = true;
		}
		else {
			firstpos = false;
		}
		if (curr_pos_index == allthecampositions.Length-1) {
			lastpos = true;
		}
		else {
			lastpos = false;
		}
		// The sprite is assigned only when it differs, so it is not reassigned every frame.
		if (curr_pos_index == 0 && lefttick.sprite != cross_sprite) {
			lefttick.sprite = cross_sprite;
		}
		else if (lefttick.sprite != lefttick_sprite && curr_pos_index != 0) {
			lefttick.sprite = lefttick_sprite;
		}
		if (curr_pos_index == allthecampositions.Length-1 && righttick.sprite != cross_sprite) {
			righttick.sprite = cross_sprite;
		}
		else if (righttick.sprite != righttick && curr_pos_index != allthecampositions.Length-1) {
			righttick.sprite = righttick_sprite;
		}
		//if clicked to go left
		if (leftclicked && movingleft && !firstpos) {
			// current camera pos
			Vector3 camcurrpos = Camera.main.transform.position;
			// The camera steps 0.1*multiplyingfactor per frame until it passes the target and is
			// not snapped back onto it. With factor 1, going from 0 to 10 takes about 100 frames.
			if (camcurrpos.x > prevpos) {
				// move the camera to the left
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x - 0.1f*multiplyingfactor, Camera.main.transform.position.y, Camera.main.transform.position.z);
			}
			else {
				// if the camera has reached the prevpos then disable that button from being clicked again and update the next pos and prev pos
				curr_pos_index--;
				// Index 0 has no previous entry, so prevpos is set to 0 instead of indexing at -1.
				if (curr_pos_index == 0) {
					leftclicked = false;
					movingleft = false;
					prevpos = 0;
					nextpos = allthecampositions[curr_pos_index+1];
				}
				else {
					leftclicked = false;
					movingleft = false;
					prevpos = allthecampositions[curr_pos_index-1];
					nextpos = allthecampositions[curr_pos_index+1];
				}
			}
		}
		//if clicked to go right
		if (rightclicked && movingright && !lastpos) {
			Vector3 camcurrpos = Camera.main.transform.position;
			if (camcurrpos.x < nextpos) {
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x + 0.1f*multiplyingfactor, Camera.main.transform.position.y, Camera.main.transform.position.z);
			}
			else {
				curr_pos_index++;
				// At the last index there is no index+1, so nextpos keeps its old value.
				if (curr_pos_index == allthecampositions.Length-1) {
					rightclicked = false;
					movingright = false;
					prevpos = allthecampositions[curr_pos_index-1];
				}
				else {
					rightclicked = false;
					movingright = false;
					prevpos = allthecampositions[curr_pos_index-1];
					nextpos = allthecampositions[curr_pos_index+1];
				}
			}
		}
		// this shifting if else statements usually handles the case when the user clicks both next and previous buttons alternatively.
		if (leftclicked && !movingleft) {
			if (!firstpos) {
				movingleft = true;
			}
			else {
				leftclicked = false;
				Application.LoadLevel("mainmenu");
			}
		}
		// Likewise, the next arrow on the last panel loads mainmenu.
		if (rightclicked && !movingright) {
			if (!lastpos) {
				movingright = true;
			}
			else {
				rightclicked = false;
				Application.LoadLevel("mainmenu");
			}
		}
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				if (hit.collider.gameObject.name == "store") {
					print("object clicked "+hit.collider.gameObject.name);
					func_callbacks.GetComponent<allthefunctioncallbacks>().clickedstore();
				}
				else if (hit.collider.gameObject.name == "settings") {
					print("object clicked "+hit.collider.gameObject.name);
					func_callbacks.GetComponent<allthefunctioncallbacks>().clickedonsettings();
				}
				else if (hit.collider.gameObject.name == "announcement") {
					print("object clicked "+hit.collider.gameObject.name);
					func_callbacks.GetComponent<allthefunctioncallbacks>().clickedonannouncement();
				}
			}
			// Both rays are cast on every click, so one click can hit both a panel item and an
			// arrow.
			ray = othercam.ScreenPointToRay(Input.mousePosition);
			hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				if (hit.collider.gameObject.name == "coins-plus-icon") {
					print("object clicked "+hit.collider.gameObject.name);
					func_callbacks.GetComponent<allthefunctioncallbacks>().clickedoncoinsadditem();
				}
				// A click is ignored while the camera is already moving that way.
				if (hit.collider.gameObject.name == "back-arrow" && !movingleft) {
					leftclicked = true;
					print("object clicked "+hit.collider.gameObject.name);
				}
				if (hit.collider.gameObject.name == "next-arrow" && !movingright) {
					rightclicked = true;
					print("object clicked "+hit.collider.gameObject.name);
				}
			}   
		}
	}
}
