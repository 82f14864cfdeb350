using UnityEngine;
using UnityEngine.SceneManagement;


public class RateGameButton : MonoBehaviour {

	public enum MobileStorePlatform
	{
		GooglePlay,
		Amazon,
		iOS
	}
	public MobileStorePlatform mobilePlatform;
	string amazon_app_id = "YOUR_AMAZON_APP_ID"; 
	string android_app_id = "YOUR_ANDROID_APP_ID";
	string iPhone_app_id = "YOUR_IPHONE_APP_ID"; 

	private bool pressedRateGame;
	public const int CLICKED_RATE_BUTTON = 69; //used to store in the playerprefs that the player has pressed the rate button

	void Start () {

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			mobilePlatform = MobileStorePlatform.iOS;
		}
	}
	
	void rateGameAnimationEvent()
	{
		pressedRateGame = true;

	}

	void Update()
	{
		if(pressedRateGame)
		{
			if(GetComponent<AudioSource>().time > .5f)
			{
				pressedRateGame = false;
				openRateGamePage();
			}
		}
	}


	private void openRateGamePage()
	{
		switch(mobilePlatform)
		{
			case MobileStorePlatform.GooglePlay:
			Application.OpenURL("market://details?id="+android_app_id);
			break;
			
			case MobileStorePlatform.iOS:
			Application.OpenURL(
				"http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?" +
				"id="+ iPhone_app_id +
				"&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8");
				break;
			
			case MobileStorePlatform.Amazon:
			Application.OpenURL("amzn://apps/android?asin="+amazon_app_id);
			break;	
		}
		PlayerPrefs.SetInt ("ClickedRate", CLICKED_RATE_BUTTON); //tells my game that the player has pressed the rate button and thus will no longer see the thank you for rating game pop up
	}
}
