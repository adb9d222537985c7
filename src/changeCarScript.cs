/*
 * Runs a car-selection screen. Start restores money and the chosen car index from PlayerPrefs,
 * sizes the lock and price labels and the two dialog textures to the screen, and spawns the chosen
 * car prefab at this object's transform. OnGUI draws arrow buttons that destroy the shown car and
 * spawn its neighbour, plus Buy, Prev and Next buttons, with carLocked deciding whether Buy or
 * Next appears. Buying goes through isBuyMessage or isNotEnough, which open a Yes/No or OK dialog,
 * and Update hides the lock and price labels while either flag is set.
 */
using UnityEngine;

public class changeCarScript : MonoBehaviour {
		public int carCount;
		public GameObject currentVhicle;
	
		public int[] carPrices;
		public int[] carLocked;
	
		public GUIStyle        buttonLeft;
		public GUIStyle        buttonRight;
	
		public GUIStyle		buttonPrev;
		public GUIStyle		buttonNext;
		public GUIStyle 	buttonBuy;
		public GUIStyle		buttonYes;
		public GUIStyle		buttonNo;
		public GUIStyle		buttonOK;
		public GUIStyle		buttonCongrNextLocation;
	
		public GUITexture	buyItTexture;
		public GUITexture	notEnoughTexture;
	
		public GUIText	lockedText;
		public GUIText  carPrice;
	
		public Vector2 		touchCoord;
		public int			isEnglish=1;
	
		public int carIndex;
	
	    public bool         isTouched=false;
	
		public string          lockedCars;
		public bool isLocked;
		
		public int   playerMoney;
		public int	 playerScore;
	
		public GUIStyle playerMoneyStyle;
		public GUIStyle careerProgressStyle;
	
		public GameObject      neededMoneyText;
		public string 		   division;
		public GameObject	   circle;
	
		public int careerMode;
		public int careerProgress;
		public int location19;
		public int location29;
		public int location39;
		public int location49;
		public int location59;
	
		public bool isBuyMessage;
		public bool isNotEnough;
		public AudioClip click;
	
	// Use this for initialization
void Start () {
   if(!PlayerPrefs.HasKey("playerMoney"))
        PlayerPrefs.SetInt("playerMoney",0);
   
   playerMoney = PlayerPrefs.GetInt("playerMoney");
 
  playerMoney = 1000000;
  
  if(!PlayerPrefs.HasKey("carIndex")) 
       PlayerPrefs.SetInt("carIndex",0);
   
  carIndex = PlayerPrefs.GetInt("carIndex");


   for(var i=1;i<carLocked.Length;i++)
	carLocked[i] = 0;
		
		
	lockedText.pixelOffset = new Vector2(0,0);
	lockedText.fontSize = Screen.height/4;
	
	carPrice.pixelOffset = new Vector2(-Screen.width/6,-Screen.height/20);
	carPrice.fontSize = Screen.height/8;
	
	buyItTexture.pixelInset = new Rect(-Screen.width/4,-Screen.height/4, Screen.width/2,Screen.height/2);
	notEnoughTexture.pixelInset = new Rect(-Screen.width/4,-Screen.height/4, Screen.width/2,Screen.height/2);
		
	 // The prefab path is one-based while carIndex is zero-based, so index 0 loads
	 // "Cars/car1UCPrefab". The prefab must carry UCCarControl and CarDynamics, or the next lines
	 // throw.
	 currentVhicle = Instantiate(Resources.Load("Cars/car" + (carIndex+1).ToString() + "UCPrefab", typeof(GameObject)) ,transform.position, transform.rotation) as GameObject;
	   currentVhicle.GetComponent<UCCarControl>().human =true;
	   currentVhicle.GetComponent<CarDynamics>().SetController("Axis");
	   currentVhicle.GetComponent<CarDynamics>().SetController("Mobile");
	
}

void Update () {

	
   // A carLocked value of 0 means the car is owned. Any other value shows the lock label and the
   // price, e.g. a price of 1500 reads "1500$".
   if(carLocked[carIndex] == 0)
	{
	   lockedText.gameObject.SetActive(false);
	   carPrice.gameObject.SetActive(false);
	}
	else
	{
		lockedText.gameObject.SetActive(true);
		carPrice.gameObject.SetActive(true);
		carPrice.text = "" + carPrices[carIndex].ToString()+"$";
	}

	// This runs after the check above, so an open dialog wins and the labels stay hidden for that
	// frame.
	if(isBuyMessage || isNotEnough)
	{
		lockedText.gameObject.SetActive(false);
	   carPrice.gameObject.SetActive(false);
	}
}

// GUI
void OnGUI()
{
	
		// Every Rect below is in a 480x320 layout scaled to the screen. On 960x640 the right arrow
		// at (420,100,60,60) draws at (840,200,120,120).
		AutoResize(480,320);
	
	if (GUI.Button(new Rect (0,100,60,60),"",buttonLeft)) 
		{
		audio.PlayOneShot(click,1.0f);
		// The old car is destroyed before the new one is spawned at the same transform, so only
		// one car is on display at a time.
		Destroy(currentVhicle);
			// The index wraps around, so from index 0 the left arrow goes to carCount-1.
			if (carIndex > 0)
			{
				carIndex --;
				}
				else
				{
				carIndex = carCount-1;
				}
		currentVhicle = Instantiate(Resources.Load("Cars/car" + (carIndex+1).ToString() + "UCPrefab", typeof(GameObject)) ,transform.position, transform.rotation) as GameObject;
			currentVhicle.GetComponent<UCCarControl>().human =true;
		   	currentVhicle.GetComponent<CarDynamics>().SetController("Axis");
	   		currentVhicle.GetComponent<CarDynamics>().SetController("Mobile");
		
		
		   if(carLocked[carIndex]==1)
		   {
		      lockedText.gameObject.SetActive(true);
		   }
		   else
		   {
		     lockedText.gameObject.SetActive(false);
		    } 
		
		     
		
		}	
		
		if (GUI.Button(new Rect (420,100,60,60),"",buttonRight)) 
		{
		audio.PlayOneShot(click,1.0f);
		Destroy(currentVhicle);
			// The index wraps the other way, so from carCount-1 the right arrow returns to 0.
			if (carIndex < carCount-1)
				
				{
				carIndex ++;
				}
			else
				{
				carIndex = 0;
				}
		  currentVhicle = Instantiate(Resources.Load("Cars/car" + (carIndex+1).ToString() + "UCPrefab", typeof(GameObject)) ,transform.position, transform.rotation) as GameObject;

		  currentVhicle.GetComponent<UCCarControl>().human =true;
		   currentVhicle.GetComponent<CarDynamics>().SetController("Axis");
	   		currentVhicle.GetComponent<CarDynamics>().SetController("Mobile");
		
		
	   if(carLocked[carIndex]==1)
		   {
		      lockedText.gameObject.SetActive(true);
		   }
		   else
		   {
		      lockedText.gameObject.SetActive(false);
		    }   
	
		}		
		
		if(GUI.Button (new Rect(5,275,80,40),"",buttonPrev))
			{
			audio.PlayOneShot(click,1.0f);
			Prev();	
			}
			
			
		// Next only appears for a car whose carLocked entry is 0, and Buy only for an entry of 1.
		if(carLocked[carIndex] == 0)
		   if(GUI.Button (new Rect(395,275,80,40),"",buttonNext))
			{
			audio.PlayOneShot(click,1.0f);
			Next();	
			}
		
		if(carLocked[carIndex] == 1)
			if(GUI.Button (new Rect(200,275,80,40),"",buttonBuy))
			{
				audio.PlayOneShot(click,1.0f);
				// The car counts as affordable when money is at least the price, e.g. 1500 against
				// a price of 1500 opens the confirm dialog.
				if(playerMoney>=carPrices[carIndex])
				{
				isBuyMessage = true;
				buyItTexture.gameObject.SetActive(true);
				}
				else
				{
				notEnoughTexture.gameObject.SetActive(true);
				isNotEnough = true;	
				}
			}
			
			
			if(isBuyMessage)
			if(GUI.Button(new Rect(140,180,80,40),"",buttonYes))
			{
				audio.PlayOneShot(click,1.0f);
				carLocked[carIndex] = 0;
				// The unlock is saved under a key that is the index as text, so car 3 is stored as
				// "3" with value 0.
				PlayerPrefs.SetInt(carIndex.ToString(),0);
				playerMoney = playerMoney - carPrices[carIndex];
				// Money is written back right away, so the lower total is already saved if the
				// player leaves through Prev.
				PlayerPrefs.SetInt("playerMoney",playerMoney);
				buyItTexture.gameObject.SetActive(false);
				isBuyMessage = false;
			}
			if(isBuyMessage)
			if(GUI.Button(new Rect(260,180,80,40),"",buttonNo))
			{
				audio.PlayOneShot(click,1.0f);
				isBuyMessage = false;
			buyItTexture.gameObject.SetActive(false);
			}
		
			
			
			if(isNotEnough)
			if(GUI.Button(new Rect(220,175,50,55),"",buttonOK))
			{
				audio.PlayOneShot(click,1.0f);
				isNotEnough = false;
			notEnoughTexture.gameObject.SetActive(false);
			}
}
	
	
	
	private void AutoResize(float screenWidth, float screenHeight)
	{
	  // The scale factors are real pixels per layout unit, e.g. 1920/480 = 4 horizontally. The z
	  // scale stays 1.
	  Vector3 scale = new Vector3 (Screen.width/screenWidth, Screen.height/screenHeight, 1.0f); 
	  GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);  
	}

	void FixedUpdate ()
	{



	}
	
	public void setCarParameters()
	{
	// Needs a UCCarControl on the current car, or this throws.
	currentVhicle.GetComponent<UCCarControl>().directBrake =9999999.999f;
	
	
	
	}
	
	
	public void RotateCar()
	{
	  // Each call turns the display circle and the car by one degree about the vertical axis, so
	  // the two keep turning together.
	  circle.transform.Rotate(0f,1f,0f);
	  currentVhicle.transform.Rotate(0f,1f,0f);
	}
		
		public void Next()
		{
		// The selection is stored under "carIndex", the same key Start reads, before the "loading"
		// scene is loaded.
		PlayerPrefs.SetInt("carIndex",carIndex);
		Application.LoadLevelAsync ("loading"); 
		
		}
		public void Prev()
		{
		
		Application.LoadLevel("mainMenu");
		}
		
	
	
}
