/*
 * Triggers a one-off shake on the assigned Shake, at multiplier shakeAmp, as soon as this object
 * awakes.
 */
using UnityEngine;

public class ShakeScreenOnAwake : MonoBehaviour {
  public Shake camShake;
  public float shakeAmp = 0.2f;
  void Awake() {
    camShake.shake(shakeAmp);
  }
}
