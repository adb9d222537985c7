/*
 * After a Car enters, applies a large z torque every frame until a collider tagged zatvorEnd stays
 * in the trigger.
 */
using UnityEngine;

public class catapultScript : MonoBehaviour {

	public bool isShot = false;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (isShot)
		{
			GetComponent<Rigidbody>().AddTorque(0,0,2000000);
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Car") 
		{
			isShot = true;
		}
	}
	
	void OnTriggerStay(Collider col)
	{
		if (col.tag == "zatvorEnd") 
		{
			isShot = false;
		}
	}
}
