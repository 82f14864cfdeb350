/*
 * Once the object has existed for more than a second, triggers StopSpin on its animator in any
 * frame where its speed is below minSpeedBeforeStop.
 */
using UnityEngine;

public class StopFootballSpinBelowSpeed : MonoBehaviour {
  [SerializeField]
  private float minSpeedBeforeStop = 1f;

  private float timeToCheck = 1f;
  /// <summary>
  /// Infinity until Start sets it, so the Update check cannot pass before then.
  /// </summary>
  private float initTime = Mathf.Infinity;

  private void Start() {
    initTime = Time.time;
  }

  private void Update() {
    if (Time.time - initTime > timeToCheck) {
      tryToStopSpin();
    }
  }

  private void tryToStopSpin() {
    // Skipped once layer 0 is in FootballNoSpin, so the trigger is not set again.
    if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("FootballNoSpin")) {
      if (GetComponent<Rigidbody>().velocity.magnitude < minSpeedBeforeStop) {
        GetComponent<Animator>().SetTrigger("StopSpin");
      }
    }
  }
}
