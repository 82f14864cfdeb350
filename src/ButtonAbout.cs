/*
 * Opens the about screen: input is cut off on each listed canvas, the foreground canvas is shown,
 * and every Image under the listed buttons is hidden.
 */
using UnityEngine;

public class ButtonAbout : MonoBehaviour {

	public GameObject[] canvases;
	public GameObject fgCanvas;
	public GameObject[] buttonsToHide;

	private void depress(){

		foreach (GameObject obj in canvases) {
			obj.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
		}
		fgCanvas.SetActive (true);

		foreach (GameObject obj in buttonsToHide) {
			// Null or destroyed entries are skipped.
			if (obj) {
				foreach (UnityEngine.UI.Image imgObj in obj.GetComponentsInChildren<UnityEngine.UI.Image>()) {
					imgObj.enabled = false;
				}
			}
		}
	}

	private void playBleep(){
		Singleton<AudioPlayer>.Instance.playBleep ();
	}
}
