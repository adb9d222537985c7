using UnityEngine;

/// <summary>
/// Frames Per Second Counter.
/// </summary>
public class fpsCounter : MonoBehaviour
{
    /// <summary>
    /// Updates 2 times a second.
    /// </summary>
 public float updateInterval = 0.5f;
     
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
     
 void Start()
 {
     if( !GetComponent<GUIText>())
     {
         Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
         enabled = false;
         return;
     }
  timeleft = updateInterval;  
 }
 
 void Update()
   {
     timeleft -= Time.deltaTime;
     // Adds instantaneous fps scaled by timeScale, so a paused game (timeScale 0) reads 0 FPS.
     accum += Time.timeScale/Time.deltaTime;
     ++frames;
     
     // Interval ended - update GUI text and start new interval
     if( timeleft <= 0.0 )
     {
         // display two fractional digits (f2 format)
		 float fps = accum/frames;
		 guiText.text = System.String.Format("{0:F2} FPS",fps);
		 
 
         // Under 10 shows red, 10 to under 20 yellow, 20 and up green.
         if(fps < 10)
			 guiText.material.color = Color.red;
         else if(fps < 20)
			 guiText.material.color = Color.yellow;
         else
			guiText.material.color = Color.green;
         // Resets to a full interval and drops any overshoot past zero.
         timeleft = updateInterval;
         accum = 0.0f;
         frames = 0;
     }
 }
}
