using UnityEngine;

public class AddExtraFallForce : MonoBehaviour {

	private Rigidbody myRigidBody;

	public float extraForce = 1.8f;

	// Use this for initialization
	void Start () {
		myRigidBody = GetComponent<Rigidbody >();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (myRigidBody) {
			myRigidBody.AddForce (-Vector3.up * extraForce);
		} else {
			Destroy (this);
		}
	}
}
