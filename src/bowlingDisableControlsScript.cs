/*
 * Scores the bowling stunt. When the Player enters, controls are flagged as disabled and the time
 * is noted. Nine seconds later the fallen skittles are counted and the reward is passed to
 * mainSceneScript.
 */
using UnityEngine;

public class bowlingDisableControlsScript : MonoBehaviour {

	public GameObject mainSceneObject;
	public GameObject[] skittles;
	public int reward;
	
	/// <summary>
	/// The huge start value keeps the Update check false until the trigger stores a real time.
	/// </summary>
	public float timeFromDisableControls = 100000000000000f;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		if (Time.time > timeFromDisableControls + 9 && mainSceneObject.GetComponent<mainSceneScript>().currentVhicle.GetComponent<MobileCarController>().isGameStart)
		{
			for (int i = 0; i < skittles.Length; i++)
			{
				if (skittles[i].GetComponent<skittleScript>().isFall)
				{
					reward++;
				}
			}
			// A count of exactly 10 becomes 20.
			if (reward == 10)
			{
				reward = 20;
			}
			mainSceneObject.GetComponent<mainSceneScript>().isPointTriggerTouch = true;
			mainSceneObject.GetComponent<mainSceneScript>().stuntReward = reward;
			// Clearing isGameStart makes the Update check false, so the scoring runs once.
			mainSceneObject.GetComponent<mainSceneScript>().currentVhicle.GetComponent<MobileCarController>().isGameStart = false;
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") 
		{
			mainSceneObject.GetComponent<mainSceneScript>().isDisableControlsTriggerTouch = true;
			timeFromDisableControls = Time.time;
		}
	}
}
