/*
 * Handles a completed FatKid purchase. It sets the static SyncIAP flag and, only if no unlock is
 * saved yet, saves one and selects the character. It then swaps the locked button for the playable
 * one, plays the unlock effects and destroys this purchase button.
 */
using UnityEngine;

public class BuyFatKidButton : MonoBehaviour
{
	public SaveLoadManager saveLoadManager;
	
	public PressCharacterButton fatKidButton;
	public UnlockCharacterButton unlockFatKidButton;
	public GameObject lockedGlowAndText;
	public GameObject unlockedGlowAndText;
	public ConfirmCharacterSelectButton confirmCharacterSelectButton;
	public GameObject[] unlockFX;
	

	public void purchaseComplete()
	{
		SyncIAP.hasUnlockedFatKid = true;
		
		// The saved-unlock check keeps a repeated or restored purchase from replaying the unlock
		// sequence.
		if(!saveLoadManager.loadUnlockedFatKidData())
		{
			saveLoadManager.saveUnlockedFatKidData();
			confirmCharacterSelectButton.character = SetCharacter.Character.FatKid;
			confirmCharacterSelectButton.gameObject.SetActive(true);
			fatKidButton.gameObject.SetActive(true);
			fatKidButton.forceSelectAnimation();
			unlockFatKidButton.gameObject.SetActive(false);
			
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
