/*
 * Builds a horizontal row of coin-pack options at startup: Start finds the named anchor children,
 * then createoptions adds, for each index, an image, a coin-count label, a price label and a
 * tappable buy button. Index i reads the i-th entry of each parallel array, so every array needs
 * at least totalNoOfSprites entries. Each buy button carries its pack's price, coin count and id
 * in a butbutscript component, and the controller is told the option count once all options exist.
 */
using UnityEngine;

public class CreateCoinsScript : MonoBehaviour {
	public int totalNoOfSprites;
	public Sprite[] alltheimages;
	public int[] allthetext1;
	public float[] allthetext2;
	public string[] alltheitem_ids;
	private Transform imgplace,text1place, text2place,buyplace;
	public int font_size;
	public Font char_font;
	public Material font_mat;
	public Transform option_controller;
	public Sprite buy_button;
	// Use this for initialization
	void Start () {
			// Anchors are matched by exact name; a missing child leaves its field null, and
			// createoptions then fails when it reads that anchor's position.
			foreach(Transform Child in transform){
				if(Child.gameObject.name=="imageplace"){imgplace=Child;}
				if (Child.gameObject.name=="buyplace"){buyplace=Child;}
				if (Child.gameObject.name=="tex_place1"){text1place=Child;}
				if (Child.gameObject.name=="tex_place2"){text2place=Child;}
			}
		createoptions();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void createoptions(){
		int gap=10;
		for(int i=0;i<totalNoOfSprites;i++){
			// An empty object is created only to be cloned by Instantiate, and this template is
			// destroyed once the clone is set up.
			Transform temp1=(new GameObject()).transform;
			Transform temp1instance=Instantiate(temp1,new Vector3((gap*i),imgplace.position.y,0),Quaternion.identity);
			temp1instance.parent=transform;
			// The x offset is gap*i, so with gap 10 option 3 sits at local x 30; y reuses the
			// anchor's world y as a local value.
			temp1instance.localPosition=new Vector3((gap*i),imgplace.position.y,0);
			temp1instance.gameObject.AddComponent<SphereCollider>();
			temp1instance.gameObject.name="Image"+i;
			temp1instance.gameObject.AddComponent<SpriteRenderer>().sprite=alltheimages[i];
			Destroy(temp1.gameObject);
			Transform temp2=(new GameObject()).transform;
			Transform temp2instance=Instantiate(temp2,text1place.transform.localPosition,Quaternion.identity);
			temp2instance.parent=transform;
			temp2instance.localPosition=new Vector3((gap*i),text1place.localPosition.y,text1place.localPosition.z);

			temp2instance.gameObject.AddComponent<TextMesh>();
			temp2instance.GetComponent<TextMesh>().alignment=TextAlignment.Center;
			temp2instance.GetComponent<TextMesh>().anchor=TextAnchor.MiddleCenter;
			temp2instance.GetComponent<TextMesh>().characterSize=0.1f;
			temp2instance.GetComponent<TextMesh>().fontSize=font_size;
			temp2instance.GetComponent<TextMesh>().font=char_font;
			temp2instance.GetComponent<MeshRenderer>().material=font_mat;
			temp2instance.GetComponent<TextMesh>().text=""+allthetext1[i];
			temp2instance.gameObject.name="Items"+i+"text1";
			Destroy(temp2.gameObject);


			Transform temp3=(new GameObject()).transform;
			Transform temp3instance=Instantiate(temp3,text2place.transform.localPosition,Quaternion.identity);
			temp3instance.parent=transform;
			temp3instance.localPosition=new Vector3((gap*i),text2place.localPosition.y,text2place.localPosition.z);
			temp3instance.gameObject.AddComponent<TextMesh>();
			temp3instance.GetComponent<TextMesh>().alignment=TextAlignment.Center;
			temp3instance.GetComponent<TextMesh>().anchor=TextAnchor.MiddleCenter;
			temp3instance.GetComponent<TextMesh>().characterSize=0.1f;
			temp3instance.GetComponent<TextMesh>().fontSize=font_size;
			temp3instance.GetComponent<TextMesh>().font=char_font;
			// Only the price label gets this fixed colour; the coin-count label keeps the default.
			temp3instance.GetComponent<TextMesh>().color=new Color(206f/255f,152f/255f,58f/255f);
			temp3instance.GetComponent<MeshRenderer>().material=font_mat;
			temp3instance.GetComponent<TextMesh>().text="$"+allthetext2[i];
			temp3instance.gameObject.name="Items"+i+"text2";
			Destroy(temp3.gameObject);


			Transform temp4=(new GameObject()).transform;
			Transform temp4instance=Instantiate(temp4,new Vector3((gap*i),buyplace.position.y,0),Quaternion.identity);
			temp4instance.parent=transform;
			temp4instance.localPosition=new Vector3((gap*i),buyplace.position.y,0);
			temp4instance.gameObject.AddComponent<BoxCollider>();
			// The collider size is fixed, so taps register over this box regardless of the button
			// sprite's size.
			temp4instance.GetComponent<BoxCollider>().size=new Vector3(4.39f,1.45f,1);
			temp4instance.gameObject.AddComponent<butbutscript>();
			temp4instance.GetComponent<butbutscript>().formoney=allthetext2[i];
			temp4instance.GetComponent<butbutscript>().forcoins=allthetext1[i];
			temp4instance.GetComponent<butbutscript>().my_id=alltheitem_ids[i];
			temp4instance.gameObject.name="Coins "+i;
			temp4instance.gameObject.AddComponent<SpriteRenderer>().sprite=buy_button;
			// Sorting order 10 draws the button above sprites left at the default order.
			temp4instance.gameObject.GetComponent<SpriteRenderer>().sortingOrder=10;
			Destroy(temp4.gameObject);
		}
		// Runs after the loop, so the controller is given the count only once every option exists;
		// the second argument is passed as null.
		option_controller.GetComponent<CoinSceneController>().addcampositions(totalNoOfSprites, null);

	}
}
