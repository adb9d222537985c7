using UnityEngine;

/// <summary>
/// Holds the arena's state: the player's car and the flags that the triggers set.
/// </summary>
public class mainSceneScript : MonoBehaviour {

	public GameObject currentVhicle;
	
	public bool isPointTriggerTouch;
	public bool isDisableControlsTriggerTouch;
	public bool isGameOver;
	
	public int stuntReward;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
