/*
 * Slows the game to timeScale while Tab is held; because it writes 1 every frame otherwise, it
 * overrides any other script's Time.timeScale change.
 */
using UnityEngine;

public class TimeSlower : MonoBehaviour {
  public float timeScale = .1f;
  void Update() {
    if (Input.GetKey(KeyCode.Tab)) {
      Time.timeScale = timeScale;
    } else {
      Time.timeScale = 1f;
    }
  }
}
