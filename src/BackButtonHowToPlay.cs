/*
 * Closes the how-to-play canvas and turns raycasting back on for the main canvas so its buttons
 * take input again; playBleep sounds the shared bleep.
 */
using UnityEngine;

public class BackButtonHowToPlay : MonoBehaviour {

	public GameObject canvasHowToPlay;
	public GameObject OriginalGangsterStomachPukingCanvas;

	private void depress(){
		canvasHowToPlay.SetActive(false);
		OriginalGangsterStomachPukingCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
	}

	private void playBleep(){
		Singleton<AudioPlayer>.Instance.playBleep ();
	}
}
