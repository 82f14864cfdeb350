/*
 * Plays the glasses sound on first contact with a "ground"-tagged collider, then removes itself so
 * it sounds once.
 */
using UnityEngine;

public class PlayGlassesHitGroundSound : MonoBehaviour {

	void OnCollisionEnter(Collision c) {
		if (c.collider.tag == "ground") {
			Singleton<AudioPlayer>.Instance.playGlassesHitGroundSound ();
			Destroy (this);
        }
    }
}
