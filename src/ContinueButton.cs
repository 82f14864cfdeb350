/*
 * Mutes audio and stops the death music at once, then resets the selected hero half a second later
 * through the shared settings.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {

	public AudioSource deathMusic;

	private bool watchedVid;

	private void depress (){
		Singleton<AudioListenerController>.Instance.muteVolume (true);
		deathMusic.Stop ();

		Invoke ("delayedContinueLife", 0.5f);
	}

	private void resetHero(){
		Singleton<BB1Settings>.Instance.selectedHero.resetHero ();
	}

	private void delayedContinueLife(){
		resetHero ();
	}
}
