using UnityEngine;

/// <summary>
/// Chase camera that trails the target at a set distance and height with damped yaw and height.
/// </summary>
public class followTargetCar : MonoBehaviour {
	
	public	Transform target;
	public int carIndex;
	private Vector3 pos;
	public float distance = 4.0f;
	public float height  = 1.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	
	void Start(){
	}
		
	// Update is called once per frame
	void LateUpdate () {
	
		// Only yaw is followed; target pitch and roll are ignored, so the camera stays level.
		float wantedRotationAngle = target.eulerAngles.y;
		
		float wantedHeight = target.position.y + height;
 
	    float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
	    
	    // Damp the rotation around the y-axis
	    currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
 
	    // Damp the height
	    currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
	    Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
	    
	    // Set the position of the camera on the x-z plane to:
	    // distance meters behind the target
	    transform.position = target.position;
	    // Placed behind the target along the damped yaw, not the target's current heading.
	    transform.position -= currentRotation * Vector3.forward * distance;
	
	    // Set the height of the camera
	     pos = transform.position;
		// Height is damped separately from the x-z position, which snaps to the target each frame.
		pos.y = currentHeight;
		transform.position  = pos;
		
		// Always look at the target
	    transform.LookAt(target);
	 
	}
}
