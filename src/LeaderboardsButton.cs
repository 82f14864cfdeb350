/*
 * Animation event handlers: one opens the platform leaderboard UI through Unity's Social API, and
 * the other plays the shared bleep.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderboardsButton : MonoBehaviour {

	void showLeaderboardsAnimationEvent()
	{
		Social.ShowLeaderboardUI();
	}

	void playBleep()
	{
		Singleton<AudioPlayer>.Instance.playBleep();
	}

}
