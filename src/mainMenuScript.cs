/*
 * The main menu. Start sets a default bots count and stretches the background to the screen. OnGUI
 * draws the play, options and exit buttons on a 480x320 layout that is scaled to the screen.
 */
using UnityEngine;

public class mainMenuScript : MonoBehaviour {
		
	public GUITexture mainTexture;

	public GUIStyle playButton;
	public GUIStyle optionsButton;
	public GUIStyle exitButton;
		
	public GameObject loadingEffect;

	void Start () 
	{
		
		// Only the first run writes 5, so a value saved later is kept.
		if (!PlayerPrefs.HasKey("botsCount"))
		{
			PlayerPrefs.SetInt("botsCount", 5);
		}
		
		Vector3 position = mainTexture.transform.position;
		position.z = -1;
        mainTexture.transform.position = position;
		
		// On an 800x480 screen the inset is x -400, y -240, 800 by 480, centred on the texture's
		// position.
		mainTexture.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
	}

    void AutoResize(float screenWidth, float screenHeight) 
    {
        Vector3 guiScale = new Vector3(Screen.width / screenWidth, Screen.height / screenHeight, 1);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, guiScale);
    }
	
    void OnGUI() {

        AutoResize(480, 320);

		if (GUI.Button(new Rect(270, 100, 130, 60), string.Empty, playButton))
		{
			// The loading effect is turned on before the level load starts.
			loadingEffect.SetActive(true);
			// Play stores gameMode 0 before it opens the garage.
			PlayerPrefs.SetInt("gameMode", 0);	
			Application.LoadLevel("garage");
		}
		if (GUI.Button(new Rect(270, 200, 130, 60), string.Empty, optionsButton))
		{
			loadingEffect.SetActive(true);
			Application.LoadLevel("options");
		}
		if (GUI.Button(new Rect(420, 10, 50, 50), string.Empty, exitButton))
		{
			Application.Quit();
		}
	}

	void Update () 
	{
		
	}
}
