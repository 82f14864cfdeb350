/*
 * Lowers the music to a fraction of its volume while this object is enabled, and undoes that on
 * disable.
 */
using UnityEngine;

public class TurnDownMusicWhileEnabled : MonoBehaviour {
  public AudioSource musicSource;
  public float targetVolumePercentage = 0.25f;
  private void OnEnable() {
    musicSource.volume *= targetVolumePercentage;
  }

  private void OnDisable() {
    // Dividing back restores the level, e.g. 0.8 → 0.2 → 0.8; targetVolumePercentage must stay
    // nonzero and unchanged between the two calls.
    musicSource.volume *= (1.0f / targetVolumePercentage);
  }
}
