/*
 * Shows a full-screen background and starts loading "nextcar" asynchronously. OnGUI then draws a
 * "Loading..." bar that grows with progress, e.g. 800/100 × 50 = 400 px at half done.
 */
using UnityEngine;

public class loadingScene : MonoBehaviour {
 AsyncOperation percent;
 int locationIndex;
 
public GUITexture derbyTexture;
	// Use this for initialization
	void Start () {
		Vector3 pos = derbyTexture.transform.position;
		
		pos.z = -1f; 
		derbyTexture.transform.position = pos;
		derbyTexture.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
	percent = Application.LoadLevelAsync("nextcar");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	
	}
	void OnGUI()
	{
		if(percent!=null)
		GUI.Box (new Rect(22, Screen.height/2 - 25, Screen.width/100* Mathf.Round(percent.progress*100), 50), "Loading...");
	}
}
