/*
 * At Start, copies the car's mass and its UCCarControl stats into display fields. It also reads
 * the bought flag from PlayerPrefs and writes the key as 0 when it is missing.
 */
using UnityEngine;

public class carSpec : MonoBehaviour {
	
	public float carMass;
	public float carMoblility;
	public float carStrength;
	public float carPower;
	
	public int isBought;
	public int price;

	void Start () 
	{		
		carMass = GetComponent<Rigidbody>().mass;
		carMoblility = GetComponent<UCCarControl>().maxSteer;
		carStrength = GetComponent<UCCarControl>().hitPoints;
		carPower = GetComponent<UCCarControl>().maxEngineTorque;

        if (!PlayerPrefs.HasKey("isBought" + GetComponent<UCCarControl>().carIndex.ToString()))
		{
			PlayerPrefs.SetInt("isBought" + GetComponent<UCCarControl>().carIndex.ToString(), 0);
		}
		
		// Car index 0 never reads the key, so its isBought keeps the inspector value.
		if (GetComponent<UCCarControl>().carIndex > 0)
		{
			isBought = PlayerPrefs.GetInt("isBought" + GetComponent<UCCarControl>().carIndex.ToString());
		}
	}
	
	void Update () 
	{
	
	}
}
