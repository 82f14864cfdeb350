/*
 * Restores unlock state at scene start. For each extra character, a saved unlock sets the static
 * flag and shows the playable button instead of the unlock button. A locked character that was the
 * saved selection falls back to Main. The purchase buttons set the same static flags when a
 * purchase completes.
 */
using UnityEngine;

public class SyncIAP : MonoBehaviour
{
	public SaveLoadManager saveLoadManager;
	public static bool hasUnlockedFatKid;
	public static bool hasUnlockedFootballKid;
	public static bool hasUnlockedNewGirl;
	public static bool hasPurchasedNoAds = false;

	public GameObject noAdsButton;
	public GameObject restoreIAP_Button;
	public PressCharacterButton mainCharacterButton;
	public PressCharacterButton newGirlButton;
	public PressCharacterButton fatKidButton;
	public PressCharacterButton footballKidButton;
	
	public UnlockCharacterButton unlockNewGirlButton;
	public UnlockCharacterButton unlockFatKidButton;
	public UnlockCharacterButton unlockFootballKidButton;
	
	public ConfirmCharacterSelectButton confirmCharacterSelectButton;


	
	// Use this for initialization
	void Start () {
		
		// PlayerPrefs returns 0 when no selection has been saved.
		SetCharacter.Character selectedCharacter = (SetCharacter.Character)PlayerPrefs.GetInt("SelectedCharacter");
		
		if(saveLoadManager.loadUnlockedFatKidData())
		{
			hasUnlockedFatKid = true;
			
			fatKidButton.gameObject.SetActive(true);
			unlockFatKidButton.gameObject.SetActive(false);
		}
		else if(selectedCharacter == SetCharacter.Character.FatKid)
		{
			setDefaultCharacter();
		}
		
		
		if(saveLoadManager.loadUnlockedFootballKidData())
		{
			hasUnlockedFootballKid = true;
			
			footballKidButton.gameObject.SetActive(true);
			unlockFootballKidButton.gameObject.SetActive(false);
		}
		else if(selectedCharacter == SetCharacter.Character.FootballKid)
		{
			setDefaultCharacter();
		}
		
		if(saveLoadManager.loadUnlockedNewGirlData())
		{
			hasUnlockedNewGirl = true;
			
			newGirlButton.gameObject.SetActive(true);
			unlockNewGirlButton.gameObject.SetActive(false);
		}
		else if(selectedCharacter == SetCharacter.Character.NewGirl)
		{
			setDefaultCharacter();
		}
		
		// This flag is not loaded here; it is true only if something set it earlier in the same
		// app session.
		if(hasPurchasedNoAds)
		{		
			removeNoAdsButton();
		}
	}
	
	private void setDefaultCharacter()
	{
		// Presses the Main button, saves Main as the selection and presses confirm, replacing a
		// selection that is not unlocked.
		mainCharacterButton.depress();
		PlayerPrefs.SetInt("SelectedCharacter", (int)SetCharacter.Character.MainKid);
		confirmCharacterSelectButton.depress();
	}
	
	public void removeNoAdsButton()
	{
		Destroy(noAdsButton);
	}
	
	public void removeRestoreIAP_Button()
	{
		Destroy(restoreIAP_Button);
	}
}
