/*
 * Shakes the object around its starting position in a decaying circle after shake() is called, and
 * sets an AudioSource's volume from how far it is offset.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	private float timeSincePluck;
	public float amp = 0.1f;
	private float ampMultiplier = 1.0f;
	private float freq = 20;
	private float decayFreq = 10;
	private const float timeToStopShake = 1.5f;

	private Vector3 initPos;

	public void shake(float theAmpMultiplier){
		ampMultiplier = theAmpMultiplier;
		timeSincePluck = 0.0f;
	}

	// Use this for initialization
	void Start () {
		// Starting the timer at the stop time keeps the object still until shake() resets it to
		// zero.
		timeSincePluck = timeToStopShake;
		initPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		timeSincePluck += Time.deltaTime;
		if (timeSincePluck < timeToStopShake) {
			// The offset circles at freq Hz with radius amp·multiplier·e^(−10t); e.g. amp 0.1,
			// multiplier 1, t 0.1 s gives about 0.037.
			transform.position = initPos + ampMultiplier * new Vector3 (
				amp * Mathf.Exp (-decayFreq * timeSincePluck) * Mathf.Cos (Time.time * 2 * Mathf.PI * freq),
				amp * Mathf.Exp (-decayFreq * timeSincePluck) * Mathf.Sin (Time.time * 2 * Mathf.PI * freq));
		} else {
			transform.position = initPos;
		}

		// Volume is 50 times the offset, so an offset of 0.02 gives volume 1 and rest gives 0.
		GetComponent<AudioSource> ().volume = (transform.position - initPos).magnitude * 50;
	}
}
