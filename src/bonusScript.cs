/*
 * A spinning pickup. When a Car touches it, the mesh and the sphere trigger are hidden, and they
 * come back timeOut seconds later.
 */
using UnityEngine;

public class bonusScript : MonoBehaviour {

	public enum bonusTypes
	{
		rocket = 0,
		shell = 1,
		health = 2
	};
	
	public GameObject bonusMesh;
	public bonusTypes bonusType;
	
	public AudioClip bonusSound;
	private float triggerTime;

	public int rocketUp = 1;
	public int shellUp = 30;
	public int healthUp = 100;
	
	public float timeOut = 10;

	void Start () 
	{
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Car") 
		{
			bonusMesh.gameObject.SetActive(false); // deactivate bonus
			GetComponent<SphereCollider>().enabled = false; // deactivate trigger
			
			triggerTime = Time.time;
		}
	}

	/// <summary>
	/// For example, with timeOut at 10, a pickup at time 25 shows again once Time.time passes 35.
	/// </summary>
	void Update () 
	{
		// timeOut time out
		if (Time.time > triggerTime + timeOut) 
		{
			bonusMesh.gameObject.SetActive(true);
			GetComponent<SphereCollider>().enabled = true; 
		}
	}
	
	void FixedUpdate () 
	{
		// Turns 1.1 degrees each physics step, so the spin speed follows the fixed timestep.
		bonusMesh.transform.Rotate(0, 1.1f, 0);
	}
}
