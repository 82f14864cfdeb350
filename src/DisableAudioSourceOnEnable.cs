/*
 * Pauses the given audio source while this component is enabled and calls Play on disable; a
 * missing source removes the component.
 */
using UnityEngine;

public class DisableAudioSourceOnEnable : MonoBehaviour {

	public AudioSource theAudioSourceToDisable;

	void OnEnable () {

		if (theAudioSourceToDisable != null) {
			theAudioSourceToDisable.Pause ();
		} else {
			Destroy (this);
		}
	}

	private void OnDisable(){

		if (theAudioSourceToDisable != null) {
			theAudioSourceToDisable.Play ();
		} else {
			Destroy (this);
		}
	}
}
