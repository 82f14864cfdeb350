/*
 * Launches the rigidbody once at Start with a push to the right and a doubled push upward, and
 * gives it a random spin about the z axis.
 */
using UnityEngine;

public class AddForceOnStart : MonoBehaviour {

	public float magnitude = 1.0f;
	public bool useRandomForceRange = true;
	public float angularSpeedRange; //POSITIVE IS counterclockwise
	public Vector3 extraForwardForce = Vector3.zero;
	public bool counterClockWiseRotationOnly;

	// Use this for initialization
	void Start () {

		// Each axis draws its own factor between 85% and 100% of magnitude; e.g. magnitude 10
		// gives x in 8.5–10 and y in 17–20, plus extraForwardForce unscaled.
		if (useRandomForceRange) {
			GetComponent<Rigidbody> ().AddForce (Vector3.right * Random.Range (magnitude * 0.85f, magnitude) + 2.0f * Vector3.up * Random.Range (magnitude * 0.85f, magnitude) + extraForwardForce);
		} else {
			// Here extraForwardForce is scaled by magnitude too, unlike the random branch above.
			GetComponent<Rigidbody> ().AddForce (magnitude * (Vector3.right + 2.0f * Vector3.up + extraForwardForce));
		}

		// Random.Range(angularSpeedRange, 0) draws only between the range and zero, so spin never
		// crosses to the opposite sign.
		if (counterClockWiseRotationOnly) {
			GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, Random.Range (angularSpeedRange, 0));
		} else {
			GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, Random.Range (-angularSpeedRange, angularSpeedRange));
		}
	}
}
