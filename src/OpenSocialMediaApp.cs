using UnityEngine;

public class OpenSocialMediaApp : MonoBehaviour {

	public string profileName;
	public SocialMediaPlatform socialMediaPlatform;

	public enum SocialMediaPlatform{
		Twitter,
		Instagram,
		Facebook,
		Website
	}

	private void openTwitterApp(){
		float timeBefore = Time.timeSinceLevelLoad;

		switch (socialMediaPlatform) {
		case SocialMediaPlatform.Twitter:
			Application.OpenURL ("twitter:///user?screen_name=" + profileName);

			if ((Time.timeSinceLevelLoad - timeBefore) <= 1.0f){
				Application.OpenURL ("http://twitter.com/" + profileName);
			}
			break;
		case SocialMediaPlatform.Instagram:
			Application.OpenURL ("instagram://user?username=" + profileName);

			if ((Time.timeSinceLevelLoad - timeBefore) <= 1.0f){
				Application.OpenURL ("http://instagram.com/" + profileName);
			}
			break;
		case SocialMediaPlatform.Facebook:
			Application.OpenURL ("fb://page/" + profileName);

			if ((Time.timeSinceLevelLoad - timeBefore) <= 1.0f){
				Application.OpenURL ("http://facebook.com/" + profileName);
			}
			break;
		case SocialMediaPlatform.Website:
			if ((Time.timeSinceLevelLoad - timeBefore) <= 1.0f){
                Application.OpenURL (profileName);
			}
			break;
		}
	}

	private void playBleep(){
		Singleton<AudioPlayer>.Instance.playBleep ();
	}
}
