/*
 * Tells mainSceneScript that controls are disabled when an object tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class disableControlsTriggerScript : MonoBehaviour 
{
	public GameObject mainSceneObject;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") 
		{
			mainSceneObject.GetComponent<mainSceneScript>().isDisableControlsTriggerTouch = true;
		}
	}
}
