/*
 * Each physics step pushes the rigidbody against its velocity with quadratic air drag, using the
 * air density held by the CarDynamics component on the same object.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour {

    // Use this for initialization
    void Start () {
        body = this.rigidbody;
        cardynamics = this.GetComponent<CarDynamics>();

    }

    private Rigidbody body;
    private CarDynamics cardynamics;
	
	void FixedUpdate () {
        if(body.velocity.sqrMagnitude <= 0.001f) {
            dragForce = 0;
        } else {
            // Drag is half of Cx times Area times air density times speed squared, and it is zero
            // below a squared speed of 0.001.
            dragForce = 0.5f * Cx * Area * cardynamics.airDensity * body.velocity.sqrMagnitude;
        }
        body.AddForce(-dragForce * body.velocity.normalized);
    }

    public float dragForce;
    public float Cx = 0.3f;
    public float Area = 1.858f;
}
