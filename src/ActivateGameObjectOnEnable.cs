/*
 * A tenth of a second after enabling, switches the effect object on, or sends its Animator the
 * "Reset" trigger if it is already active.
 */
using UnityEngine;

public class ActivateGameObjectOnEnable : MonoBehaviour {

	public GameObject unlockBurstFX;

	private void OnEnable(){
		Invoke ("activateUnlockBurstFX", 0.1f);
	}

	private void activateUnlockBurstFX(){
		if (unlockBurstFX.activeSelf) {
			unlockBurstFX.GetComponent<Animator> ().SetTrigger ("Reset");
		} else {
			unlockBurstFX.SetActive (true);
		}
	}
}
