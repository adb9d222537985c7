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
		carMoblility = GetComponent<CarControl>().maxSteer;
		carStrength = GetComponent<CarControl>().hitPoints;
		carPower = GetComponent<CarControl>().maxEngineTorque;

        // A missing purchase flag is stored as 0 so later reads find a saved value.
        if (!PlayerPrefs.HasKey("isBought" + GetComponent<CarControl>().carIndex.ToString()))
		{
			PlayerPrefs.SetInt("isBought" + GetComponent<CarControl>().carIndex.ToString(), 0);
		}
		
		// Index 0 skips the lookup and keeps the isBought value set in the inspector.
		if (GetComponent<CarControl>().carIndex > 0)
		{
			isBought = PlayerPrefs.GetInt("isBought" + GetComponent<CarControl>().carIndex.ToString());
		}
	}
	
	void Update () 
	{
	
	}
}
