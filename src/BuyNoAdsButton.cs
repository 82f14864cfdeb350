/*
 * A no-ads purchase button that starts hidden and unclickable. On completion it sets
 * SyncIAP.hasPurchasedNoAds, then destroys itself and the chartboostManager object.
 */
using UnityEngine;

public class BuyNoAdsButton : MonoBehaviour
{
	public GameObject restoreIAP_Button;
	public GameObject purchaseFailedDebugMsg;
	public GameObject chartboostManager;
	
	// Use this for initialization
	void Start ()
	{
		hideAndBlockClicks(true);
	}
	
	public void purchaseComplete()
	{
		// Static, so SyncIAP.Start removes the button after later scene loads in the same app
		// session.
		SyncIAP.hasPurchasedNoAds = true;
		
		Destroy(this.gameObject);
		Destroy(chartboostManager);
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
