/*
 * Destroys its game object once lifeTime seconds have passed since Start, checking on each physics
 * step.
 */
using UnityEngine;

public class destroySkidmark : MonoBehaviour {
private float startTime;
	public float lifeTime = 1.0f;
	
	// Use this for initialization
	void Start () {
	startTime = Time.time;
	}
	
	void FixedUpdate () {
	if(Time.time > (startTime + lifeTime)) Destroy (this.gameObject);	
	}
	
	
}
