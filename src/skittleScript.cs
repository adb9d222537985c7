using UnityEngine;

/// <summary>
/// A bowling pin: it counts as fallen once it tips more than 45 degrees from upright, and stays
/// fallen.
/// </summary>
public class skittleScript : MonoBehaviour {

	public bool isFall;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		// The pin's up axis has dropped below cos 45 degrees (0.7071) of the world's up.
		if (transform.up.y < 0.7071068f)
		{
			isFall = true;
		}
	}
}
