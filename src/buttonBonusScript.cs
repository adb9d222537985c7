/*
 * Shows a one-time promo button for each gameName. A click records gameName in PlayerPrefs, opens
 * gameURL, and unlocks the next two tracks.
 */
using UnityEngine;

public class buttonBonusScript : MonoBehaviour 
{
	
	public GUIStyle gameButton;
	public Rect buttonPositionDimension;
	
	public string gameName;
	public string gameURL;

	// Use this for initialization
	void Start () 
	{
		// Track 0 is always marked unlocked, which gives the unlock scan its start.
		PlayerPrefs.SetInt("track0", 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
    void AutoResize(float screenWidth, float screenHeight) 
    {
 
        Vector3 guiScale = new Vector3(Screen.width / screenWidth, Screen.height / screenHeight, 1);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, guiScale);
 
    }
	
	void OnGUI()
    {
        AutoResize(480, 320);
		
		if (!PlayerPrefs.HasKey(gameName))
		{
			if (GUI.Button(buttonPositionDimension, string.Empty, gameButton))
			{
				PlayerPrefs.SetInt(gameName, 1);
				Application.OpenURL(gameURL);
				// For example, with track0 and track1 set, i=1 finds track2 missing, so it sets
				// track2 and track3.
				for (int i=0; i<20; i++)
				{
					if (PlayerPrefs.HasKey("track"+i))
					{
						if (!PlayerPrefs.HasKey("track"+(i+1)))
						{
							PlayerPrefs.SetInt("track"+(i+1), 1);
							PlayerPrefs.SetInt("track"+(i+2), 1);
							break;
						}
					}
				}
			}
		}
	}
}
