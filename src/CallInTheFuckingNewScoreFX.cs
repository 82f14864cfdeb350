/*
 * Shows the new-top-score burst only when the score manager reports a new high score and this
 * animator's base layer is in SlideIn; an active burst gets "Reset".
 */
using UnityEngine;

public class CallInTheFuckingNewScoreFX : MonoBehaviour {
	public ScoreManager scoreManager;

	public GameObject newTopScoreBurstFX;

	private void callInTheFuckingNewScoreFX(){
		if (scoreManager.newHighScore) {
			if (GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("SlideIn")) {

				if (newTopScoreBurstFX.activeSelf) {
					newTopScoreBurstFX.GetComponent<Animator> ().SetTrigger ("Reset");
				} else {
					newTopScoreBurstFX.SetActive (true);
				}
			}
		}
	}
}
