/*
 * Shows the how-to-play canvas; playBleep sounds the shared bleep through AudioPlayer.
 */
using UnityEngine;

public class ButtonHowToPlay : MonoBehaviour {

	public GameObject canvasHowToPlay;

	private void depress(){
		canvasHowToPlay.SetActive(true);
	}

	private void playBleep(){
		Singleton<AudioPlayer>.Instance.playBleep ();
	}
}
