using UnityEngine;

public class crashSounds : MonoBehaviour {
	public AudioClip[] sounds;
	// Use this for initialization
	public Collider collider;
	public Collision coll;
	public string name;
	void Start () {
	
	}
	
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider col)
		{
		// Every trigger except one named "waterTile" plays a random clip; an empty sounds array
		// makes the index out of range.
		if(col.name != "waterTile")
		AudioSource.PlayClipAtPoint(sounds[Random.Range(0, sounds.Length)], transform.position);
	    }
}
