using UnityEngine;

/// <summary>
/// Spawns hurdles, coin waves, background pieces and bought power-ups while gamestart is true, and
/// raises speed in steps as spawn cycles pass.
/// </summary>
public class spawninghurdles : MonoBehaviour {
	public GameObject findplus;
	public Transform prefab;
	// to instantiate the hurdles
	public Transform coinprefab;
	//to instantiate the coins
	public static int megnetrange;
	//for increasing the megnet range
	public GameObject[] arrbg;
	//for storing the bg using prefabs
	
	GameObject[] tempbonuses=new GameObject[3];
	GameObject bonustoinstantiate;
	public GameObject[] bonuses;
	public static int numberofobects; 
	// to increase and decrease the hurdles
	public static float hurdlesspeed;
	public static float bgspeed;
	int coins1;
	
	float x=0,coinspawntimer; // x is position on the x axis

	float y; // y is position in the y axis
	
	int t; // to instantiate the hurdles only once when the game has started
	
	int bgitems1;
	
	float spawntimer, bgitemspawntimer;
	
	int changenumberofobject;

	int bonus;
	
	float bonusspawntimer;
	float instiatetimer;
	

	bool bubbleactivate,megnetactivate,invincibileactivate;
	
	int purchased;
	float bubbletimer,megnettimer,invincibletimer;
	
	public static bool gamestart;
	
	void Start () {
		
		gamestart=false;
		
		//initially assigning an unique value to x and y
		x = Random.Range(-5f,5f);
		
		y = Random.Range(6f,20f);

		instiatetimer=4f;

		bgitems1 = 0;//to make sure that only one item of bg is instantiated at a time initially the var is set to 0
		
		coins1 = 0; // to make sure that only one wave of coins is instantiated at a time initially the coins is set to 0
		
		purchased=0;
		
		coinspawntimer = 0f;
		
		//setting the numberofobjects i.e. number of hurdles instantiated at a time at 5
		numberofobects = 5;
		
		spawntimer=0;
		
		changenumberofobject=0;

		numberofobects = 5;

		hurdlesspeed = 0.08f;
		//intially hurdles speed is 0.08f and increases subsequently
		
		bgspeed = 0.09f;

		bonus=0;
		//bonus is set to 0 in the begining which becomes 1 by some time

		bonusspawntimer=0;

		// The shop tiers are checked in ascending order, so if several tiers are set the last
		// matching one wins, e.g. tiers 1 and 3 give a 25 second bubble.
		if(PlayerPrefs.GetInt("Buy 0 generic items scene")==1) 
			//if to check item was purchased in the previous scene
		{
			purchased=1;
			bubbletimer=10f;
			bubbleactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 1 generic items scene")==1)
		{
			purchased=1;
			bubbleactivate=true;
			bubbletimer=15f;
		}
		if(PlayerPrefs.GetInt("Buy 2 generic items scene")==1)
		{
			purchased=1;
			bubbleactivate=true;
			bubbletimer=20f;
		}
		if(PlayerPrefs.GetInt("Buy 3 generic items scene")==1)
		{
			purchased=1;
			bubbleactivate=true;
			bubbletimer=25f;
		}
		if(PlayerPrefs.GetInt("Buy 4 generic items scene")==1)
		{
			purchased=1;
			bubbleactivate=true;
			bubbletimer=30f;
		}

		if(PlayerPrefs.GetInt("Buy 0 generic items scene1")==1)
		{
			purchased=1;
			invincibletimer=10f;
			invincibileactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 1 generic items scene1")==1)
		{
			purchased=1;
			invincibletimer=15f;
			invincibileactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 2 generic items scene1")==1)
		{
			purchased=1;
			invincibletimer=20f;
			invincibileactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 3 generic items scene1")==1)
		{
			purchased=1;
			invincibletimer=25f;
			invincibileactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 4 generic items scene1")==1)
		{
			purchased=1;
			invincibletimer=30f;
			invincibileactivate=true;
		}

		// The magnet tier sets both range and duration, from range 5 for 10 seconds up to range 9
		// for 30 seconds.
		if(PlayerPrefs.GetInt("Buy 0 generic items scene2")==1)
		{
			purchased=1;
			megnetrange=5;
			megnettimer=10f;
			megnetactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 1 generic items scene2")==1)
		{
			purchased=1;
			megnetrange=6;
			megnettimer=15f;
			megnetactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 2 generic items scene2")==1)
		{
			purchased=1;
			megnetrange=7;
			megnettimer=20f;
			megnetactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 3 generic items scene2")==1)
		{
			purchased=1;
			megnetrange=8;
			megnettimer=25f;
			megnetactivate=true;
		}
		if(PlayerPrefs.GetInt("Buy 4 generic items scene2")==1)
		{
			purchased=1;
			megnetrange=9;
			megnettimer=30f;
			megnetactivate=true;
		}
		
	}//end for start
	
	
	// Update is called once per frame
	void Update () {
		
		if(gamestart==true){

			if(plusmovement.stop==1)
			{
				// This only freezes time; nothing here sets timeScale back to 1.
				Time.timeScale=0;
			}

		
		//bonus

			if(bonus==1)
			{
				// This must run before the Instantiate below, because selectbonus fills
				// bonustoinstantiate and also sets the matching duration on the player.
				selectbonus();		
				Debug.Log(bonustoinstantiate);
				Instantiate(bonustoinstantiate,new Vector3(Random.Range(-5f,5f),Random.Range(6f,20f),0),Quaternion.identity);		
				bonusspawntimer=0;
				bonus=0;
			}
		
			bonusspawntimer += Time.deltaTime;
		
			// Power-ups only appear when something was bought, at most one per 20 seconds of play.
			if(bonusspawntimer>20f && purchased==1)
				//purchsed==1 to check only if bonus is purchased it has to be displayed 
			{
				bonus=1;
			}
		
			if(coins1==0)
					//to check if one object is instantiated at a time no need to apply here as hurdles is also done the same way
			{
				//instantiating only once
				for(int cnt=0;cnt<20;cnt++)
				{
					Instantiate(coinprefab,new Vector3(Random.Range(-5f,5f),Random.Range(6f,20f),0),Quaternion.identity);
				}
			
				coins1=1;
		
			}//end for coins1==o if structure
		
			coinspawntimer += Time.deltaTime;
		
			// Coin waves come one second less often than hurdles, e.g. every 5 seconds while
			// instiatetimer is 4.
			if(coinspawntimer>instiatetimer+1f)
			{
				//after the spawn interval plus one second the var is reset so that coins are instantiated continously
				coinspawntimer=0;
			
				coins1 = 0;
			
			}

		//for bgitems

		if(bgitems1==0)
		{
			// Random.Range with ints excludes the upper bound, so this picks index 0 to 4 and
			// arrbg needs at least five entries.
			Instantiate(arrbg[Random.Range(0,5)],new Vector3(0.08f,20f,0),Quaternion.identity);
			bgitems1 = 1;
		}
		
		bgitemspawntimer = bgitemspawntimer + Time.deltaTime;
		
		if(bgitemspawntimer>instiatetimer)
		{
			bgitemspawntimer=0;
			
			bgitems1=0;
		}

		//		 to instantiate only once
		if(t==0)
		{
			// This reads numberofobects each cycle, so changing the static value changes the size
			// of the next batch.
			for(int counter=0;counter<numberofobects;counter++)
			{
				Instantiate(prefab,new Vector3(x,y,0),Quaternion.identity);
				//for a rondom value of x axis
				//y is declared above (in the beginning)
				x = Random.Range(-5f,5f);

				y = Random.Range(6f,20f);
			}
			
			t = 1;
			
			}//end for t==0
		
		spawntimer += Time.deltaTime;
		
		if(spawntimer>instiatetimer)
		{
			spawntimer=0;
			
			// Each elapsed cycle moves the difficulty one step; cycles 1 to 3 keep 4 second spawns
			// and from cycle 4 on they come every 2 seconds.
			changenumberofobject++;

			t=0;
		}
		
		// At cycle 0 none of these ranges match, so the speeds keep the values set in Start.
		if(changenumberofobject>0 && changenumberofobject<4)
		{
			hurdlesspeed=0.08f;
			
			bgspeed=0.09f;

			instiatetimer=4f;
		}
		
		if(changenumberofobject>3 && changenumberofobject<6){
			
			hurdlesspeed=0.1f;
			
			bgspeed=0.1f;

			instiatetimer=2f;
		}
		
		
		if(changenumberofobject>5 && changenumberofobject<8){
			
			hurdlesspeed=0.15f;
			
			bgspeed=0.15f;

			instiatetimer=2f;
		}
		
		
		if(changenumberofobject>7)
		{
			hurdlesspeed=0.2f;
			
			bgspeed=0.2f;

			instiatetimer=2f;
		}
			
		}//end for the gamestart bool if structure
		
	}//end for the update function
	
	
	
	
	/// <summary>
	/// Picks one prefab at random from the activated power-ups and primes the player's collision
	/// flag and duration for it.
	/// </summary>
	void selectbonus()
	{
		if(bubbleactivate==true && megnetactivate==false && invincibileactivate==false)
		{
			bonustoinstantiate=bonuses[0];
		}
		else if(bubbleactivate==false && megnetactivate==true && invincibileactivate==false)
		{
			bonustoinstantiate=bonuses[1];
		}
		else if(bubbleactivate==false && megnetactivate==false && invincibileactivate==true)
		{
			bonustoinstantiate=bonuses[2];
		}
		else if(bubbleactivate==false && megnetactivate==true&& invincibileactivate==true)
		{
			bonustoinstantiate=bonuses[Random.Range(1,3)];
			Debug.Log("megnet and invincible");
		}
		else if(bubbleactivate==true && megnetactivate==true && invincibileactivate==false)
		{
			bonustoinstantiate=bonuses[Random.Range(0,2)];
			Debug.Log("bubble and megnet");
		}
		else if(bubbleactivate==true && megnetactivate==false && invincibileactivate==true)
		{

			// Bubble and invincibility are not neighbours in bonuses, so they are copied into a
			// two-slot array to allow a single random pick.
			tempbonuses[0]=bonuses[0];
			tempbonuses[1]=bonuses[2];

			bonustoinstantiate=tempbonuses[Random.Range(0,2)];
			Debug.Log("bubble and invincible");
		}
		else if(bubbleactivate==true && megnetactivate==true && invincibileactivate==true)
		{
			bonustoinstantiate=bonuses[Random.Range(0,3)];
			Debug.Log("bubble  invincible and megnet");
		}


		// These checks compare against the picked prefab, so bonuses needs distinct entries in
		// slots 0 to 2.
		if(bonustoinstantiate==bonuses[0])
		{
			findplus.GetComponent<plusmovement>().bubblecollision=false;
			findplus.GetComponent<plusmovement>().instantiatetimer=bubbletimer;
		}
		
		if(bonustoinstantiate==bonuses[1])
		{
			findplus.GetComponent<plusmovement>().megnetcollision=false;
			findplus.GetComponent<plusmovement>().instantiatetimer=megnettimer;
		}
		if(bonustoinstantiate==bonuses[2])
		{
			findplus.GetComponent<plusmovement>().invinciblecollision=false;
			findplus.GetComponent<plusmovement>().instantiatetimer=invincibletimer;
		}
		
	}
}
