/*
 * Sets isGameOver on mainSceneScript when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class looseTriggerScript : MonoBehaviour {
	
	public GameObject mainSceneObject;
	
	public int reward;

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
			mainSceneObject.GetComponent<mainSceneScript>().isGameOver = true;	
		}
	}
}
