/*
 * One button in a character-selection row. At Start it compares its character with the one saved
 * in PlayerPrefs; on a match it registers with the confirm button, selects itself, and arms an
 * InitSelect trigger for the next OnEnable, since the first OnEnable runs before Start. Selecting
 * hides purchase buttons, moves the arrow over this button, deselects siblings, shows only this
 * button's glow and text, and points the confirm button at this character.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class PressCharacterButton : MonoBehaviour {

	public SetCharacter.Character character;

	public RectTransform theArrow;
	public GameObject glowAndTextParent;
	public GameObject glowAndText;
	public GameObject unityIAP_QBBuyButton,  unityIAP_FatKidBuyButton;

	public ConfirmCharacterSelectButton confirmCharacterSelectButton;

	private bool shouldInitSelect;


	// Use this for initialization
	void Start () {
		setupArrowAndGlowIfStoredInPlayerPrefs();
	}

	void OnEnable() {
		
		if (shouldInitSelect) {
			shouldInitSelect = false;
			GetComponent<Animator>().SetTrigger("InitSelect");
		}
	}


	public void setupArrowAndGlowIfStoredInPlayerPrefs() {
		
		// GetInt returns 0 when the key is missing, so with nothing saved the character whose enum
		// value is 0 counts as selected.
		if (PlayerPrefs.GetInt("SelectedCharacter") == (int)character) {
			shouldInitSelect = true;
			confirmCharacterSelectButton.initCharacterButton = this;
			depress();
		} else {
			shouldInitSelect = false;
		}
	}

	public void forceSelectAnimation() {
		
		GetComponent<Animator>().SetTrigger("InitSelect");
	}


	public void depress() {
		
		hideBuyButtons();
		moveArrowOverKid();
		activateGlowAndText();

		confirmCharacterSelectButton.gameObject.SetActive(true);
		confirmCharacterSelectButton.character = character;
	}

	private void hideBuyButtons() {
		
		if (unityIAP_QBBuyButton != null) {
			unityIAP_QBBuyButton.SetActive(false);
		}

		if (unityIAP_FatKidBuyButton != null) {
			unityIAP_FatKidBuyButton.SetActive(false);
		}
	}

	private void moveArrowOverKid() {
		
		theArrow.anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x - 5f, theArrow.anchoredPosition.y);
	}

	private void activateGlowAndText() {

		foreach (Transform child in transform.parent) {
			if (child != transform) {
				// Only active siblings with an enabled Animator are queried, and only those in the
				// Selected state get Deselect.
				if (child.gameObject.activeSelf && child.GetComponent<Animator>().isActiveAndEnabled) {
					if (child.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Selected")) {
						child.GetComponent<Animator>().SetTrigger("Deselect");
					}
				}
			}
		}

		foreach (Transform child in glowAndTextParent.transform) {
			child.gameObject.SetActive(false);
		}
		glowAndText.SetActive(true);
	}

	private void playBleep() {
		
		AudioPlayer.Instance.playRandomPoke();
	}
}
