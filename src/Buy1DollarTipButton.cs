/*
 * A tip purchase button that starts hidden and unclickable. Hero toggles it through
 * hideAndBlockClicks around each run, and a completed purchase plays a sound and destroys the
 * button.
 */
using UnityEngine;

public class Buy1DollarTipButton : MonoBehaviour
{
	public GameObject purchaseFailedDebugMsg;
	
	// Use this for initialization
	void Start ()
	{
		hideAndBlockClicks(true);
	}
	
	public void purchaseComplete()
	{
		Singleton<AudioPlayer>.Instance.playBannerUnlockSound();
		Destroy(this.gameObject);
	}
	
	public void purchaseFailed()
	{
	}
	
	public void hideAndBlockClicks(bool shouldHideAndBlock)
	{
		this.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = !shouldHideAndBlock;
		this.GetComponent<UnityEngine.UI.Image>().enabled = !shouldHideAndBlock;
	}
	
	private void playBleep()
	{
		Singleton<AudioPlayer>.Instance.playBleep();
	}
}
