/*
 * Pushes an entering Car by pushVector through its parent Rigidbody, then plays the push animation
 * and the sound.
 */
using UnityEngine;

public class gunScript : MonoBehaviour {
	
	public GameObject animateObject;
	public Vector3 pushVector;

	public AudioClip sound;

	void Start ()
	{
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Car") 
		{
			col.GetComponentInParent<Rigidbody>().AddForce(pushVector);
			animateObject.GetComponent<Animation>().Play("push");
			GetComponent<AudioSource>().PlayOneShot(sound);
		}
	}
}
