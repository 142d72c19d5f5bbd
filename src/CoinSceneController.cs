/*
 * Runs a store screen whose main camera slides sideways between stops 10 units apart, which
 * addcampositions must set up before Update does anything. Clicks on the back and next arrows,
 * raycast through othercam, set a request flag. Update turns that flag into a slide of 0.1 times
 * multiplyingfactor per frame until the camera passes the neighbouring stop, then moves
 * curr_pos_index. Pressing an arrow at either end loads "mainstorescene" instead. Clicks on coin
 * objects through the main camera are passed to AllTheCoinsScreenCallbacks.clickedonitem.
 */
using UnityEngine;

public class CoinSceneController : MonoBehaviour {
	bool leftclicked = false;
	bool rightclicked = false;
	bool movingleft = false;
	bool movingright = false;
	bool lastpos = false;
	public Camera othercam;
	float[] allthecampositions;
	bool firstpos = true;
	float prevpos;
	/// <summary>
	/// Starts at 10 because stop 1 lies at x = 10 when the index begins at 0.
	/// </summary>
	float nextpos = 10f;
	float currpos ;
	int curr_pos_index ; // position of camera currently at in array
	public float multiplyingfactor = 1;
	bool totalposset = false;
	public SpriteRenderer lefttick;
	public SpriteRenderer righttick;
	public Sprite lefttick_sprite;
	public Sprite righttick_sprite;
	public Sprite cross_sprite;
	public Transform allthefunccallbacks;
	bool[] CanbuyAgain;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Stops are placed at 10 * i, so number = 3 gives 0, 10 and 20.
	/// </summary>
	public void addcampositions(int number,bool[] canbuyarr)
	{
		CanbuyAgain = canbuyarr;
		totalposset = true;
		allthecampositions = new float[number];
		for (int i = 0; i < number; i++) {
			allthecampositions[i] = 10f * i;
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (totalposset) {
			
			
			if(curr_pos_index == 0){
				firstpos = true;
			}else{
				firstpos = false;
			}
			
			
			if( curr_pos_index == allthecampositions.Length-1){
				lastpos = true;
			}else{
				lastpos = false;
			}
			
			
			// The sprite is assigned only when it differs, and the arrow shows a cross at the end
			// it cannot move past.
			if( curr_pos_index == 0 && lefttick.sprite != cross_sprite){
				lefttick.sprite = cross_sprite;
			}else if(lefttick.sprite != lefttick_sprite && curr_pos_index != 0){
				lefttick.sprite = lefttick_sprite;
			}
			
			if( curr_pos_index == allthecampositions.Length-1  && righttick.sprite != cross_sprite){
				righttick.sprite = cross_sprite;
			}else if(righttick.sprite != righttick_sprite && curr_pos_index != allthecampositions.Length-1 ){
				righttick.sprite = righttick_sprite;
			}
			
			
			
			if(leftclicked && movingleft && !firstpos ){
				
				Vector3 temppos = Camera.main.transform.position;
				// The slide ends on the first frame x is no longer above prevpos, so x is not
				// snapped to the stop and can pass it by less than one step.
				if(temppos.x > prevpos ){
					Camera.main.transform.position = new Vector3(Camera.main.transform.position.x - 0.1f*multiplyingfactor,Camera.main.transform.position.y,Camera.main.transform.position.z );
					
				}else{
					curr_pos_index--;
					if(curr_pos_index == 0){
						
						leftclicked = false;
						movingleft = false;
						prevpos = 0f;
						// At index 0, prevpos is set to 0, the same as stop 0.
						nextpos = allthecampositions[curr_pos_index+1];
					}else{
						
						leftclicked = false;
						movingleft = false;
						prevpos = allthecampositions[curr_pos_index - 1];
						nextpos = allthecampositions[curr_pos_index+1];
					}
				}
				
			}
			
			
			if(rightclicked && movingright  && !lastpos){
				
				Vector3 temppos = Camera.main.transform.position;
				if(temppos.x < nextpos ){
					Camera.main.transform.position = new Vector3(Camera.main.transform.position.x + 0.1f*multiplyingfactor,Camera.main.transform.position.y,Camera.main.transform.position.z );
				}else{
					curr_pos_index++;
					// At the last stop nextpos is left as it is, because lastpos blocks any
					// further move right.
					if(curr_pos_index == allthecampositions.Length  -1){
						
						rightclicked = false;
						movingright = false;
						prevpos = allthecampositions[curr_pos_index - 1];
					}else{
						
						
						rightclicked = false;
						movingright = false;
						prevpos = allthecampositions[curr_pos_index - 1];
						
						nextpos = allthecampositions[curr_pos_index+1];
					}
				}
				
			}
			
			
			// Input is read at the end of Update, so a click starts its slide on the next frame
			// and the camera moves on the frame after that.
			if(leftclicked && !movingleft ){
				if(!firstpos){
					
					
					movingleft = true;
					// The latest press wins: a slide the other way would cancel this one out.
					rightclicked = false;
					movingright = false;
				}else{
					leftclicked = false;
					
					// A back press at the first stop leaves this scene.
					Application.LoadLevel("mainstorescene");
					
				}
				
				
				
			}
			
			if(rightclicked && !movingright){
				
				if(!lastpos){	
					
					movingright = true;
					leftclicked = false;
					movingleft = false;
				}else{
					rightclicked = false;
					
					Application.LoadLevel("mainstorescene");
					
				}
				
			}
			
			
			
			if(Input.GetMouseButtonDown(0)){
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray,out hit)){
					if(hit.collider.gameObject.name.Contains("Coin")){
						print("object clicked " + hit.collider.gameObject.name);
						
						// The coin's butbutscript values forcoins, formoney and my_id are passed
						// along with the object's name.
						allthefunccallbacks.GetComponent<AllTheCoinsScreenCallbacks>().clickedonitem(hit.collider.gameObject.GetComponent<butbutscript>().forcoins,hit.collider.gameObject.name,hit.collider.gameObject.GetComponent<butbutscript>().formoney,hit.collider.gameObject.GetComponent<butbutscript>().my_id  );
						
						
					}
					
				}
				
				// The arrows and icons are hit through othercam, separately from the coin raycast
				// above.
				Ray ray1 = othercam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit1 = new RaycastHit();
				if(Physics.Raycast(ray1,out hit1)){
					if(hit1.collider.gameObject.name == "coins-plus-icon"){
						print("object clicked " + hit1.collider.gameObject.name);
					}
					
					// Clicks during a slide in the same direction are ignored.
					if(hit1.collider.gameObject.name == "back-arrow" && !movingleft){
						leftclicked = true;
						print("object clicked " + hit1.collider.gameObject.name);
						
					}
					
					if(hit1.collider.gameObject.name == "next-arrow" && !movingright){
						rightclicked = true;
						print("object clicked " + hit1.collider.gameObject.name);
					}
				}
			}
			
			
		}
	}
}
