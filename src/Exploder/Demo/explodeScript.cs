/*
 * Explodes once, at spawn. Start finds the shared ExploderObject, plays the sound, moves the
 * exploder here, sets it so it does not explode itself, and calls Explode.
 */
using UnityEngine;

namespace Exploder.Demo
{
public class explodeScript : MonoBehaviour {
	
	int i = 0;

	public AudioClip explosionSound; 
	public ExploderObject exploder;
	public float force = 10f;
	public float radius = 1f;
	public int fragments = 10; 

	void Start () 
	{
		exploder = GameObject.Find("Exploder").GetComponent<ExploderObject>();
					
		GetComponent<AudioSource>().PlayOneShot(explosionSound, 1f);
				
		exploder.transform.position = transform.position;
	
		exploder.ExplodeSelf = false;	
		exploder.Force = force;
		exploder.TargetFragments = fragments;
		exploder.Radius = radius;
		exploder.UseForceVector = false;
		
		exploder.Explode();
	}
	
	/// <summary>
	/// The counter goes past 1 on the second physics step, and from then on the capsule collider is
	/// turned off.
	/// </summary>
	void FixedUpdate () 
	{
		i++;
		if(i > 1)
		{
			GetComponent<CapsuleCollider>().enabled = false;	
		}
	}
}
}
