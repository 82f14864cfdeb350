/*
 * Handles a completed FootballKid purchase the same way the FatKid button does. It sets the
 * SyncIAP flag and, when no unlock is saved yet, saves it and shows the playable button with a
 * forced selection. It also hides the unlock button, fires the effects and removes itself.
 */
using UnityEngine;

public class BuyFootballKid : MonoBehaviour
{
	public SaveLoadManager saveLoadManager;
	
	public PressCharacterButton footballKidButton;
	public UnlockCharacterButton unlockFootballKidButton;
	public GameObject lockedGlowAndText;
	public GameObject unlockedGlowAndText;
	public ConfirmCharacterSelectButton confirmCharacterSelectButton;
	public GameObject[] unlockFX;
	

	public void purchaseComplete()
	{
		SyncIAP.hasUnlockedFootballKid = true;
		
		if(!saveLoadManager.loadUnlockedFootballKidData())
		{
			saveLoadManager.saveUnlockedFootballKidData();
			// Points the confirm button at FootballKid and shows it, so the new character is ready
			// to confirm.
			confirmCharacterSelectButton.character = SetCharacter.Character.FootballKid;
			confirmCharacterSelectButton.gameObject.SetActive(true);
			footballKidButton.gameObject.SetActive(true);
			footballKidButton.forceSelectAnimation();
			unlockFootballKidButton.gameObject.SetActive(false);
			
			foreach(var unlockFXobj in unlockFX)
			{
				unlockFXobj.SetActive(true);
			}
			
			lockedGlowAndText.SetActive(false);
			unlockedGlowAndText.SetActive(true);
			
			Destroy(this.gameObject);
		}
	}
	
	public void purchaseFailed()
	{
	}
	
	private void playBleep()
	{
		Singleton<AudioPlayer>.Instance.playBleep();
	}
}
