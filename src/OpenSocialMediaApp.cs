/*
 * Opens a profile on the chosen platform: it first tries the native app's URL scheme, then after
 * one second opens the web page unless the game lost focus meanwhile, which counts as the app
 * having opened. The Website option opens profileName directly as a URL.
 */
using System.Collections;
using UnityEngine;

public class OpenSocialMediaApp : MonoBehaviour {

	public string profileName;
	public SocialMediaPlatform socialMediaPlatform;

	/// <summary>
	/// Set by OnApplicationFocus when focus is lost; cleared at the start of each open.
	/// </summary>
	private bool appOpened;

	public enum SocialMediaPlatform{
		Twitter,
		Instagram,
		Facebook,
		Website
	}

	/// <summary>
	/// Runs for every platform value, not only one.
	/// </summary>
	private void openTwitterApp(){
		float timeBefore = Time.timeSinceLevelLoad;
		appOpened = false;

		switch (socialMediaPlatform) {
		case SocialMediaPlatform.Twitter:
			Application.OpenURL ("twitter:///user?screen_name=" + profileName);
			StartCoroutine (openWebUnlessAppOpened ("http://twitter.com/" + profileName));
			break;
		case SocialMediaPlatform.Instagram:
			Application.OpenURL ("instagram://user?username=" + profileName);
			StartCoroutine (openWebUnlessAppOpened ("http://instagram.com/" + profileName));
			break;
		case SocialMediaPlatform.Facebook:
			Application.OpenURL ("fb://page/" + profileName);
			StartCoroutine (openWebUnlessAppOpened ("http://facebook.com/" + profileName));
			break;
		case SocialMediaPlatform.Website:
			// timeBefore was read earlier in this same call, so the difference is zero and the
			// check passes.
			if ((Time.timeSinceLevelLoad - timeBefore) <= 1.0f){
                Application.OpenURL (profileName);
			}
			break;
		}
	}

	//An app that opens takes the focus from the game within the second; else the web page opens.
	private void OnApplicationFocus(bool hasFocus){
		if (!hasFocus) appOpened = true;
	}

	private IEnumerator openWebUnlessAppOpened(string webURL){
		// WaitForSeconds counts scaled time, so with timeScale 0 the web fallback never fires.
		yield return new WaitForSeconds (1.0f);
		if (!appOpened){
			Application.OpenURL (webURL);
		}
	}

	private void playBleep(){
		Singleton<AudioPlayer>.Instance.playBleep ();
	}
}
