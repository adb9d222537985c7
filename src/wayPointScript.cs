using UnityEngine;

/// <summary>
/// A race checkpoint: its place in the lap, the checkpoints after it, and the squared speed above
/// which bots brake for it (0 turns braking off).
/// </summary>
public class wayPointScript : MonoBehaviour {

	public int waypointNumber;
	public GameObject[] nextTargets;
	public float speed;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
