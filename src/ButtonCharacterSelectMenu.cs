using UnityEngine;

public class ButtonCharacterSelectMenu : MonoBehaviour {

	public GameObject canvasCharacterSelect;

	public PressCharacterButton[] characterButtons;

	public GameObject newGirlUnlockFX1;
	public GameObject newGirlUnlockFX2;
	public GameObject thiccBoyUnlockFX1;
	public GameObject thiccBoyUnlockFX2;
	public GameObject footballKidUnlockFX1;
	public GameObject footballKidUnlockFX2;

	private void depress(){
		setupCharacterSelectMenu ();
		canvasCharacterSelect.SetActive(true);
	}

	private void setupCharacterSelectMenu(){
		foreach (PressCharacterButton obj in characterButtons) {
			if (obj.gameObject.activeSelf) {
				obj.setupArrowAndGlowIfStoredInPlayerPrefs ();
			}
		}

		if (PlayerPrefs.GetInt ("DisplayEarnedUnlockedNewGirl") == 1) { //IF UNLOCKED FOR 1ST TIME DON'T KEEP LETTING FLASH LIGHTS ON
			PlayerPrefs.SetInt ("DisplayEarnedUnlockedNewGirl", 0);

			newGirlUnlockFX1.SetActive(true);
			newGirlUnlockFX2.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("DisplayEarnedUnlockedThiccBoy") == 1) { //IF UNLOCKED FOR 1ST TIME DON'T KEEP LETTING FLASH LIGHTS ON
			PlayerPrefs.SetInt ("DisplayEarnedUnlockedThiccBoy", 0);

			thiccBoyUnlockFX1.SetActive (true);
			thiccBoyUnlockFX2.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("DisplayEarnedUnlockedFootballkid") == 1) { //IF UNLOCKED FOR 1ST TIME DON'T KEEP LETTING FLASH LIGHTS ON
			PlayerPrefs.SetInt ("DisplayEarnedUnlockedFootballkid", 0);

			footballKidUnlockFX1.SetActive (true);
			footballKidUnlockFX2.SetActive (true);
		}
	}

	private void playBleep(){
		Singleton<AudioPlayer>.Instance.playBleep ();
	}
}
