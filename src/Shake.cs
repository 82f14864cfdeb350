/*
 * Jitters this object's local position around where it started, in a circle that fades out after a
 * shake() call. shake() resets a timer, and processShake, run every frame, uses that timer for an
 * exponential decay. After timeToStopShake the object snaps back to initPos.
 */
using UnityEngine;

public class Shake : MonoBehaviour {

  private Vector3 initPos;

  public float amp = 0.1f;
  public float phase;

  private float ampMultiplier = 1f;

  private const float timeToStopShake = 1.5f;

  public bool testingWithHKeyEnabled;
  /// <summary>
  /// Starts at infinity, so nothing shakes until shake() is first called.
  /// </summary>
  private float timeSinceShakeEvent = Mathf.Infinity;

  private float freq = 20f;
  private float decayFreq = 10f;

  public bool randomizePhase = true;

  // Use this for initialization
  void Start() {
    initPos = this.transform.localPosition;
    if (randomizePhase) {
      // Random offset, so several shakers started together do not move in step.
      phase = Random.Range(0, 360f);
    }
  }

  // Update is called once per frame
  void Update() {
    if (testingWithHKeyEnabled && Input.GetKeyDown(KeyCode.H)) {
      shake(1f);
    }
    processShake();
  }

  private void processShake() {
    timeSinceShakeEvent += Time.deltaTime;
    if (timeSinceShakeEvent < Shake.timeToStopShake) {
      // e^(-10t): at t = 0.1 s the offset is about 37% of full, at 0.5 s under 1%, and from 1.5 s
      // the else branch resets the position.
      float fDecay = Mathf.Exp(-decayFreq * timeSinceShakeEvent);
      // Circular path at freq cycles per second, with radius ampMultiplier × amp × decay.
      this.transform.localPosition = initPos + ampMultiplier * amp * fDecay * new Vector3(Mathf.Cos(Time.time * 2f * Mathf.PI * freq + phase), Mathf.Sin(Time.time * 2f * Mathf.PI * freq + phase));
    } else {
      this.transform.localPosition = initPos;
    }
  }

  /// <summary>
  /// Restarts the decay; calling this every frame holds the shake at full strength.
  /// </summary>
  public void shake(float theAmpMultiplier) {
    this.ampMultiplier = theAmpMultiplier;
    timeSinceShakeEvent = 0;
  }
}
