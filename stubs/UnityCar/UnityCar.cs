// Stand-in for UnityCar, the asset-store car physics package: it holds the values and switches
// that the game's scripts set and read, and drives nothing.
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
    public float airDensity = 1.2f;

    /// <summary>"Mobile" enables the car's MobileCarController; any other name disables it.</summary>
    public void SetController(string controller)
    {
        var mobile = GetComponent<MobileCarController>();
        if (mobile)
            mobile.enabled = controller == "Mobile";
    }
}

public class MobileCarController : MonoBehaviour
{
    public bool isGameStart;
    public bool isGameOver;
    public float botSteerInput;
    public float botThrottleInput;
    public float botBrakeInput;
}
