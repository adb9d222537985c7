/*
 * Each time a Car enters, spawns explosionPrefab at this object's position and rotation and plays
 * the sound.
 */
using UnityEngine;

public class explosionScript : MonoBehaviour {

	public GameObject explosionPrefab; 
	public AudioClip explosionSound; 

	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Car") 
		{
			Instantiate(explosionPrefab, transform.position, transform.rotation);
			GetComponent<AudioSource>().PlayOneShot(explosionSound, 1f);
		}
	}
}
