/*
 * When an object tagged Car enters this trigger, the script moves the shared ExploderObject here,
 * sets it up from the public fields and calls Explode. Start finds that exploder by the name
 * "Exploder".
 */
using UnityEngine;

namespace Exploder.Demo
{
public class billboardDestroyScript : MonoBehaviour {

	public ExploderObject exploder;
	public float force = 10f;
	public float radius = 10f;
	public int fragments = 10; 

	void Start () 
	{
		exploder = GameObject.Find("Exploder").GetComponent<ExploderObject>();
	}
	
	void Update () 
	{
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Car") 
		{
			// There is one exploder for the scene, so it must be moved here before Explode runs.
			exploder.transform.position = transform.position;
		
			exploder.Force = force;
			exploder.TargetFragments = fragments;
			exploder.Radius = radius;
			exploder.UseForceVector = false;
			
			exploder.Explode();
			
			Debug.Log("BUMMM!");
		}
	}
}
}
