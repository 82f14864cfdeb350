/*
 * Copies the target's x each frame, keeping its own y and z; once the target is gone it removes
 * either itself or its whole object, per the flag.
 */
using UnityEngine;

public class FollowXPos : MonoBehaviour {

	public Transform thingToFollow;
	public bool shouldDestroyMeGameObjectOnTargetLoss = false;
	
	// Update is called once per frame
	void Update () {

		if (thingToFollow != null) {
			transform.position = new Vector3 (thingToFollow.position.x, transform.position.y, transform.position.z);
		} else {
			if (shouldDestroyMeGameObjectOnTargetLoss) {
				Destroy (gameObject);
			} else {
				Destroy (this);
			}
		}
	}
}
