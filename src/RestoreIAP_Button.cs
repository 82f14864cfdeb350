/*
 * Removes its own object everywhere except the iPhone player; playBleep plays the shared bleep
 * sound.
 */
using UnityEngine;

public class RestoreIAP_Button : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Application.platform != RuntimePlatform.IPhonePlayer) {
			Destroy(gameObject);
		}
	}

	private void playBleep() {
		
		Singleton<AudioPlayer>.Instance.playBleep();
	}
}
