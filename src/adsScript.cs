/*
 * Shows an ad on about one load in three and otherwise goes straight to nextScene. One random
 * index picks both the button texture and the URL that a click opens.
 */
using System;
using UnityEngine;

public class adsScript : MonoBehaviour {

	public string nextScene;
	public int adsCount;
	public Texture2D[] textures;
	public string[] urls;
	public Texture2D closeTexture;
	public GUIStyle buttonStyle;
	public GUIStyle closeStyle;
	
	public int randomAds;

	void Start ()
	{
		// The int Range leaves out 3, so ads is 0, 1 or 2, and only 1 shows the ad.
		int ads = UnityEngine.Random.Range(0, 3);
		if (ads == 1) {
			randomAds = UnityEngine.Random.Range(0, adsCount);
			buttonStyle.normal.background = textures [randomAds];
			closeStyle.normal.background = closeTexture;
		} else {
			Application.LoadLevel (nextScene);
		} 
	}
	
	void Update ()
	{
	
	}

	void OnGUI() 
	{
		AutoResize(480, 320);
	
		if (GUI.Button(new Rect(120, 80, 240, 160), string.Empty, buttonStyle))
		{
			Application.OpenURL(urls [randomAds]);
			Application.LoadLevel(nextScene);
		 }
 
		if (GUI.Button(new Rect(100, 60, 15, 15), string.Empty, closeStyle))
		{
			Application.LoadLevel(nextScene);
		}
	}
	
    void AutoResize(float screenWidth, float screenHeight) 
    {
        // On a 960x640 screen both scale factors are 2.
        Vector3 guiScale = new Vector3(Screen.width / screenWidth, Screen.height / screenHeight, 1);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, guiScale);
    }
}
