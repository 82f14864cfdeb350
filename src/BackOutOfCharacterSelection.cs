/*
 * Back control that cancels character selection through the confirm button and plays no sound.
 */
using UnityEngine;

public class BackOutOfCharacterSelection : MonoBehaviour {

	public ConfirmCharacterSelectButton confirmCharacterSelectButton;

	private void depress(){
		confirmCharacterSelectButton.cancel ();
	}

	private void playBleep(){
	}
}
