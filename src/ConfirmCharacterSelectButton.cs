/*
 * Runs the character-select menu: Start copies the current character, depress closes the menu,
 * restores input on the main canvas and applies that character through SetCharacter, and cancel
 * closes the same way then presses the initial character button. playBleep plays playYeahhh plus
 * the voice line matching the held character.
 */
using UnityEngine;

public class ConfirmCharacterSelectButton : MonoBehaviour {

	public SetCharacter setCharacter;
	public SetCharacter.Character character;
	public GameObject canvasCharacterSelectMenu;
	public GameObject OriginalGangsterStomachPukingCanvas;
	public PressCharacterButton initCharacterButton;

	// Use this for initialization
	void Start () {
		// Seeding from SetCharacter means confirming with no other choice reapplies the current
		// character.
		character = setCharacter.character;
	}

	public void depress(){
		canvasCharacterSelectMenu.SetActive (false);
		OriginalGangsterStomachPukingCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
		setCharacter.selectCharacter (character);
	}

	public void cancel(){
		canvasCharacterSelectMenu.SetActive (false);
		OriginalGangsterStomachPukingCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
		// Pressing the initial button after closing hands control back to that button's own
		// depress.
		initCharacterButton.depress ();
	}

	private void playBleep(){
		Singleton<AudioPlayer>.Instance.playYeahhh ();

		switch (character) {
		case SetCharacter.Character.MainKid:
			Singleton<AudioPlayer>.Instance.playTheKidSound ();
			break;
		case SetCharacter.Character.NewGirl:		
			Singleton<AudioPlayer>.Instance.playNewGirlSound ();
			break;
		case SetCharacter.Character.FatKid:			
			Singleton<AudioPlayer>.Instance.playThiccBoySound ();
			break;
		case SetCharacter.Character.FootballKid:
			Singleton<AudioPlayer>.Instance.playBallBreakerSound ();
			break;
		// Any other value plays only playYeahhh.
		default:
			break;
		}
	}
}
