/*
 * Plays the vomit splat sound on its first collision of any kind, then destroys itself.
 */
using UnityEngine;

public class SoundSphere : MonoBehaviour {
  public Vomit vomit;
  void OnCollisionEnter(Collision c) {
    Singleton<AudioPlayer>.Instance.playVomitSplatSound();
    Destroy(gameObject);
  }
}
