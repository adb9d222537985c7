/*
 * Runs a map-selection screen for three game modes. Start reads "gameMode" from PlayerPrefs, and
 * OnGUI draws one horizontal row of five map buttons for that mode. The first map of each row
 * always loads. Each other map stays locked until the player pays its listed price, which stores
 * an "<name>open" key and takes the money out of "playerMoney". Picking an open map stores a
 * locationIndex (0–4, 10–14 or 20–24 by mode) and loads the "loading" scene.
 */
using UnityEngine;

public class choseMapScript : MonoBehaviour {
		
		
	
	public GUITexture footerUp;
	public GUITexture footerBottom;
	public GUIStyle buttonBack;
	public GUITexture mainTexture;
	public GUITexture money;
	public Vector2 		touchCoord;
	
	public bool       isTouched=false;
	public GUIText playerMoneyGUIText;
	public GUIStyle   mapDerby1;
	public GUIStyle   mapDerby2;
	public GUIStyle   mapDerby3;
	public GUIStyle   mapDerby4;
	public GUIStyle   mapDerby5;

     private Vector2 scrollPosition = Vector2.zero;
	
	public GUIStyle   mapRound1;
	public GUIStyle   mapRound2;
	public GUIStyle   mapRound3;
	public GUIStyle   mapRound4;
	public GUIStyle   mapRound5;
	
	public GUIStyle   mapStunts1;
	public GUIStyle   mapStunts2;
	public GUIStyle   mapStunts3;
	public GUIStyle   mapStunts4;
	public GUIStyle   mapStunts5;	
	
	public GUIStyle   boxstyle;
	public GUISkin    style;

	public int gameMode;

	private Texture2D icon;
	private GUIStyle scrollPosition2;
	
	// Use this for initialization
	void Start () {
	
		// The background, the money icon and the money text share one x and y and differ only in
		// z. The z values order the GUI layers: -1 behind, 1 for the icon and 5 for the text on
		// top.
		Vector3 pos = mainTexture.transform.position;
		
		pos.z = -1f; 
		mainTexture.transform.position = pos;
		// Centred on the texture's anchor, a full-screen inset runs from -W/2 to W/2 and from -H/2
		// to H/2.
		mainTexture.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
		
		// This is a top-right banner 70% of the screen width, with its height kept at 0.268 of its
		// width. On a 960x640 screen it is 672x180 and starts at x = 480-672 = -192, so its right
		// edge meets the screen's.
		footerUp.pixelInset = new Rect(Screen.width/2 - Screen.width*0.7f,Screen.height/2-Screen.width*0.7f*0.268f,Screen.width*0.7f, Screen.width*0.7f*0.268f);
		// This is a bottom strip across the full width, with its height at 19% of the screen
		// width, e.g. about 182 px on a 960-wide screen.
		footerBottom.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.width*0.19f);
		
		
		pos.z = 1f;
		money.transform.position = pos;
		money.pixelInset = new Rect(-Screen.width/15.5f,-Screen.height/2.3f,Screen.width/4,Screen.height/13);
		
		pos.z = 5f;
		playerMoneyGUIText.transform.position = pos;
		playerMoneyGUIText.pixelOffset = new Vector2(Screen.width/160.5f,-Screen.height/2.22f);
		playerMoneyGUIText.fontSize = Screen.height/12;
		playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
		// GetInt gives 0 when the key is missing, so a missing mode shows the derby row.
		gameMode = PlayerPrefs.GetInt("gameMode");
		
	}
	
	void OnGUI()
	{
		GUI.skin = style;

		// The box is drawn before AutoResize sets the matrix, so its Rect is in real pixels and it
		// covers the whole screen.
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),"",boxstyle); 
		AutoResize(480,320);
		
		// Modes 0 and 1 both show the derby row, while 2 and 3 get their own rows. Any other value
		// shows no maps, only Back.
		if(gameMode < 2)
		{
        // A 460-wide view looks onto 880-wide content, so the row scrolls sideways. The tiles are
        // 150 wide and 170 apart, and the last one ends at 830.
        scrollPosition = GUI.BeginScrollView (new Rect (30, -75, 460, 290), scrollPosition, new Rect (0, -30, 880, 90));// 480 320
			// The first map of the row needs no purchase.
			if (GUI.Button(new Rect(0,80,150,150),"",mapDerby1))
			{
			PlayerPrefs.SetInt("locationIndex",0);
			Application.LoadLevel("loading");
			}
			
			// Only the key's presence is checked, not its value, so any stored value opens the
			// map.
			if(!PlayerPrefs.HasKey("mapDerby2open"))
			{
				// While the map is locked, the button shows its price as a label and a click only
				// buys. The next OnGUI pass draws it as an open button, so a second click is
				// needed to load it.
				if(GUI.Button(new Rect(170,80,150,150),"1000$",mapDerby2))
				{
				    // Money is re-read from PlayerPrefs rather than cached in a field, then
				    // reduced, written back and shown again.
				    if(PlayerPrefs.GetInt("playerMoney") > 1000)
					{
					PlayerPrefs.SetInt("mapDerby2open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 1000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(170,80,150,150),"",mapDerby2)){
			// Derby maps use locationIndex 0 to 4 in row order.
			PlayerPrefs.SetInt("locationIndex",1);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapDerby3open"))
			{
				if(GUI.Button(new Rect(340,80,150,150),"1500$",mapDerby3))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 1500)
					{
					PlayerPrefs.SetInt("mapDerby3open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 1500);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(340,80,150,150),"",mapDerby3)){
			PlayerPrefs.SetInt("locationIndex",2);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapDerby4open"))
			{
				if(GUI.Button(new Rect(510,80,150,150),"2000$",mapDerby4))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 2000)
					{
					PlayerPrefs.SetInt("mapDerby4open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 2000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(510,80,150,150),"",mapDerby4)){
			PlayerPrefs.SetInt("locationIndex",3);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapDerby5open"))
			{
				if(GUI.Button(new Rect(680,80,150,150),"3000$",mapDerby5))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 3000)
					{
					PlayerPrefs.SetInt("mapDerby5open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 3000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(680,80,150,150),"",mapDerby5)){
			PlayerPrefs.SetInt("locationIndex",4);
			Application.LoadLevel("loading");
			}
			// Each branch closes the scroll view it opened, since the three mode blocks are
			// separate ifs.
			GUI.EndScrollView();
			}// Derby
			
			if(gameMode==2)
			{
				// The round row repeats the derby layout and prices of 1000, 1500, 2000 and 3000,
				// with locationIndex 10 to 14.
				scrollPosition = GUI.BeginScrollView (new Rect (30, -75, 460, 290), scrollPosition, new Rect (0, -30, 880, 90));// 480 320
			if (GUI.Button(new Rect(0,80,150,150),"",mapRound1))
			{
			PlayerPrefs.SetInt("locationIndex",10);
			Application.LoadLevel("loading");
			}
			
			// Each mode has its own unlock keys, so buying "mapRound2open" does not open the
			// second derby map.
			if(!PlayerPrefs.HasKey("mapRound2open"))
			{
				if(GUI.Button(new Rect(170,80,150,150),"1000$",mapRound2))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 1000)
					{
					PlayerPrefs.SetInt("mapRound2open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 1000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(170,80,150,150),"",mapRound2)){
			PlayerPrefs.SetInt("locationIndex",11);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapRound3open"))
			{
				if(GUI.Button(new Rect(340,80,150,150),"1500$",mapRound3))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 1500)
					{
					PlayerPrefs.SetInt("mapRound3open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 1500);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(340,80,150,150),"",mapRound3)){
			PlayerPrefs.SetInt("locationIndex",12);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapRound4open"))
			{
				if(GUI.Button(new Rect(510,80,150,150),"2000$",mapRound4))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 2000)
					{
					PlayerPrefs.SetInt("mapRound4open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 2000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(510,80,150,150),"",mapRound4)){
			PlayerPrefs.SetInt("locationIndex",13);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapRound5open"))
			{
				if(GUI.Button(new Rect(680,80,150,150),"3000$",mapRound5))
				{
					if(PlayerPrefs.GetInt("playerMoney") > 3000)
					{
					PlayerPrefs.SetInt("mapRound5open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 3000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(680,80,150,150),"",mapRound5)){
			PlayerPrefs.SetInt("locationIndex",14);
			Application.LoadLevel("loading");
			}
			GUI.EndScrollView();
			}// Round
		    if(gameMode==3)
			{
				// The stunts row uses the same layout and prices, with locationIndex 20 to 24.
				scrollPosition = GUI.BeginScrollView (new Rect (30, -75, 460, 290), scrollPosition, new Rect (0, -30, 880, 90));// 480 320
			if (GUI.Button(new Rect(0,80,150,150),"",mapStunts1))
			{
			PlayerPrefs.SetInt("locationIndex",20);
			Application.LoadLevel("loading");
			}
			
			// The keys follow the "mapStunts<n>open" pattern, separate from the other two modes.
			if(!PlayerPrefs.HasKey("mapStunts2open"))
			{
				if(GUI.Button(new Rect(170,80,150,150),"1000$",mapStunts2))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 1000)
					{
					PlayerPrefs.SetInt("mapStunts2open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 1000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(170,80,150,150),"",mapStunts2)){
			PlayerPrefs.SetInt("locationIndex",21);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapStunts3open"))
			{
				if(GUI.Button(new Rect(340,80,150,150),"1500$",mapStunts3))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 1500)
					{
					PlayerPrefs.SetInt("mapStunts3open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 1500);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(340,80,150,150),"",mapStunts3)){
			PlayerPrefs.SetInt("locationIndex",22);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapStunts4open"))
			{
				if(GUI.Button(new Rect(510,80,150,150),"2000$",mapStunts4))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 2000)
					{
					PlayerPrefs.SetInt("mapStunts4open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 2000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(510,80,150,150),"",mapStunts4)){
			PlayerPrefs.SetInt("locationIndex",23);
			Application.LoadLevel("loading");
			}
			if(!PlayerPrefs.HasKey("mapStunts5open"))
			{
				if(GUI.Button(new Rect(680,80,150,150),"3000$",mapStunts5))
				{
				if(PlayerPrefs.GetInt("playerMoney") > 3000)
					{
					PlayerPrefs.SetInt("mapStunts5open",1);
					PlayerPrefs.SetInt("playerMoney",PlayerPrefs.GetInt("playerMoney")- 3000);
					playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
					}
				}
			}
			else if(GUI.Button(new Rect(680,80,150,150),"",mapStunts5)){
			PlayerPrefs.SetInt("locationIndex",24);
			Application.LoadLevel("loading");
			}
			GUI.EndScrollView();
			}// Stunts
		
		// Back is drawn outside every scroll view, so it stays at the bottom left in any mode and
		// loads "garage".
		if(GUI.Button(new Rect(5,275,80,40),"",buttonBack))
		{
		Application.LoadLevel("garage");
		}
			
	}
	
	private void AutoResize(float screenWidth, float screenHeight)
	{
	  // The layout is stretched, not letterboxed, e.g. an 800x480 screen gives a scale of (1.667,
	  // 1.5).
	  Vector3 scale = new Vector3 (Screen.width/screenWidth, Screen.height/screenHeight, 1.0f); 
	  GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale); 
	}
	


	// Update is called once per frame
	void Update () {
	
	
	}
	
}
