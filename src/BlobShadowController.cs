/*
 * Keeps this object at a fixed height above its parent and points it straight down, with its up
 * axis following the parent's forward direction.
 */
using UnityEngine;

public class BlobShadowController : MonoBehaviour {

    Transform mTranform;

	void Start () {
        mTranform = this.transform;
    }
	
	// Update is called once per frame
	void Update () {
        mTranform.position = mTranform.parent.position + Vector3.up * 8.246965f;
        mTranform.rotation = Quaternion.LookRotation(-Vector3.up, mTranform.parent.forward);
    }
}
