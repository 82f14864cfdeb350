// Jobs 13 to 23 of jobs.md, each driven through Level1 by the example host's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most of these tests reach the game-over screen through Die. They read results from the save
/// files, PlayerPrefs, Social.Active and Application.openedURLs.
/// </summary>
public class JobsB
{
	/// <summary>Starts a run, switches the generators on, takes a close call's +1 from the first airplane and dies by that airplane; the game-over screen is up.</summary>
	internal static Game Die(Game game)
	{
		// The close call gives the score of 1 that J14 later reads back as the top score. The
		// final 1.1-second wait lets the game-over buttons appear.
		return game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.1", "send CloseCall OnTriggerEnter MainKid", "wait 0.1",
			"send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 1.1");
	}

	/// <summary>What the game prints while it runs the lines.</summary>
	static string Printed(Game game, params string[] lines)
	{
		// The old writer is restored in finally, so a failing Assert inside Do still gives Console
		// its output back for later tests.
		TextWriter was = Console.Out;
		var into = new StringWriter();
		Console.SetOut(into);
		try { game.Do(lines); }
		finally { Console.SetOut(was); }
		return into.ToString();
	}

	[Fact]
	public void J13_PurchasesUnlockOnlyWhenCompleted()
	{
		using var game = new Game();
		var confirm = game.Get<ConfirmCharacterSelectButton>("ConfirmButton");
		// "buy" only starts the purchase: until purchaseComplete is sent, the buy button stays up
		// and the hero stays locked.
		game.Do("press CharacterSelectButton", "wait 0.1", "press UnlockFatKidButton", "buy BuyFatKidButton", "wait 0.1");
		GameObject buy = game.Find("BuyFatKidButton");
		Assert.True(buy.activeInHierarchy);
		Assert.False(game.Find("FatKidButton").activeSelf);
		Assert.False(confirm.gameObject.activeSelf);
		Assert.Null(game.Find("RestoreIAPButton"));
		// ScoreManager.Start's testing unlock has saved FatKid; a first purchase finds no saved unlock.
		File.Delete(game.Data + "/UnlockFatKidData.dat");
		game.Do("send BuyFatKidButton purchaseComplete", "wait 0.1");
		// Assert.True with == is used here rather than Assert.Null, because Unity's overloaded ==
		// reports a destroyed object as null even though the C# reference is not.
		Assert.True(buy == null);
		Assert.True(game.Get<SaveLoadManager>("SaveLoadManager").loadUnlockedFatKidData());
		Assert.Equal(SetCharacter.Character.FatKid, confirm.character);
		Assert.True(confirm.gameObject.activeSelf && game.Find("FatKidButton").activeSelf && game.Find("FatKidGlow").activeSelf);
		Assert.False(game.Find("UnlockFatKidButton").activeSelf || game.Find("FatKidLockedGlow").activeSelf);
		// Buying no-ads removes the no-ads button and the ads manager object, and the tip purchase
		// removes its own button.
		game.Do("send NoAdsButton purchaseComplete", "send TipButton purchaseComplete", "wait 0.1");
		Assert.True(SyncIAP.hasPurchasedNoAds);
		Assert.Null(game.Find("NoAdsButton"));
		Assert.Null(game.Find("BB_ChartboostManager"));
		Assert.Null(game.Find("TipButton"));
		Assert.Equal("bannerUnlock", game.Get<AudioSource>("AudioPlayer").lastPlayed.name);
	}

	[Fact]
	public void J14_SaveDataIsReadBackOnTheNextStart()
	{
		// The using declaration keeps the first game's folder until the end of the test, so the
		// second game can still copy its files.
		using var first = new Game();
		Die(first);
		Assert.True(File.Exists(first.Data + "/ScoreData.dat"));
		using var game = new Game(g =>
		{
			// The copy runs inside prepare, after the second game has pointed persistentDataPath
			// at its own folder and before its scene loads.
			foreach (string f in Directory.GetFiles(first.Data)) File.Copy(f, Path.Combine(Application.persistentDataPath, Path.GetFileName(f)));
		});
		// The play count of 2 counts the first game's play and this one.
		Assert.Equal(2, game.Get<SaveLoadManager>("SaveLoadManager").loadNumTimesPlayed());
		Assert.True(game.Find("NewGirlButton").activeSelf && game.Find("FatKidButton").activeSelf && game.Find("FootballKidButton").activeSelf);
		game.Start();
		// The top score of 1 is the point from Die's close call.
		Assert.Equal("1", game.Get<Text>("TopScoreText").text);
	}

	[Fact]
	public void J15_HowToPlayAndAboutOpenAndClose()
	{
		using var game = new Game();
		// The canvas's GraphicRaycaster is switched off by hand to show that closing How to Play
		// turns it back on.
		var clicks = game.Get<GraphicRaycaster>("OriginalGangsterStomachPukingCanvas");
		game.Do("press HowToPlayButton");
		Assert.True(game.Find("CanvasHowToPlay").activeSelf);
		clicks.enabled = false;
		game.Do("press BackButtonHowToPlay", "wait 0.1");
		Assert.False(game.Find("CanvasHowToPlay").activeSelf);
		Assert.True(clicks.enabled);
		// About disables the raycaster and the Retry and Tip images, and the close button's
		// animation event restores all three.
		Die(game).Do("press AboutButton");
		Assert.False(clicks.enabled);
		Assert.True(game.Find("AboutCanvas").activeSelf);
		Assert.False(game.Get<Image>("RetryButton").enabled || game.Get<Image>("TipButton").enabled);
		game.Do("press UghWeGetItButton ughWeGetItAnimationEvent");
		Assert.True(clicks.enabled);
		Assert.False(game.Find("AboutCanvas").activeSelf);
		Assert.True(game.Get<Image>("RetryButton").enabled && game.Get<Image>("TipButton").enabled);
	}

	[Fact]
	public void J16_RateOpensTheStoreAndIsGoneOnTheNextStart()
	{
		using var game = new Game();
		// The store URL is expected to open between 0.3 and 0.7 seconds after the press, not at
		// once. The ClickedRate pref then hides the rate button after a retry.
		Die(game).Do("press RateGameButton rateGameAnimationEvent", "wait 0.3");
		Assert.Empty(Application.openedURLs);
		game.Do("wait 0.4");
		Assert.Equal(new[] { "market://details?id=YOUR_ANDROID_APP_ID" }, Application.openedURLs);
		Assert.Equal(RateGameButton.CLICKED_RATE_BUTTON, PlayerPrefs.GetInt("ClickedRate"));
		// Once the retry has reloaded the level, the rate button is gone while the retry button
		// remains.
		game.Do("press RetryButton retryAnimationEvent", "wait 1.5");
		Assert.NotNull(game.Find("RetryButton"));
		Assert.Null(game.Find("RateGameButton"));
	}

	[Fact]
	public void J17_SocialLinksOpenTheAppThenTheWebUnlessTheAppOpened()
	{
		using var game = new Game();
		// Both app links open first, in the order they were pressed, and both web pages follow
		// within the 1.5 seconds.
		Die(game).Do("press AboutButton", "press InstagramLink openTwitterApp", "press FacebookLink openTwitterApp", "wait 1.5");
		Assert.Equal(new[]
		{
			"instagram://user?username=schoolpuker", "fb://page/schoolpuker",
			"http://instagram.com/schoolpuker", "http://facebook.com/schoolpuker"
		}, Application.openedURLs);
		// The app took the focus, so its web page stays shut.
		Application.openedURLs.Clear();
		// Sending OnApplicationFocus False tells the link that the app took the focus, so only the
		// app URL is recorded.
		game.Do("press TwitterLink openTwitterApp", "send TwitterLink OnApplicationFocus False", "wait 1.5");
		Assert.Equal(new[] { "twitter:///user?screen_name=schoolpuker" }, Application.openedURLs);
	}

	[Fact]
	public void J18_LeaderboardsShowWhatTheRunReported()
	{
		using var game = new Game();
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.1");
		// Setting the close call's amount to 25 makes one close call worth 25 points, enough for
		// the 25-point achievement with no other scoring.
		game.Get<CloseCallHitBox>("CloseCall").plus1.GetComponent<Plus1or2or3>().theAmountToPlus = 25;
		game.Do("send CloseCall OnTriggerEnter MainKid", "wait 0.1", "send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 1.1");
		Assert.Equal(25, Social.Active.bestScores[GPIDConstants.leaderboard_most_points]);
		Assert.Equal(new[] { GPIDConstants.achievement_hit_25 }, Social.Active.achievements.Keys);
		// Printed captures what the leaderboard display writes to the console, and the checks look
		// for each id followed by "=" and its value.
		string shown = Printed(game, "press LeaderboardsButton showLeaderboardsAnimationEvent");
		Assert.Contains(GPIDConstants.leaderboard_most_points + "=25", shown);
		Assert.Contains(GPIDConstants.achievement_hit_25 + "=100", shown);
	}

	[Fact]
	public void J19_SoundsPlayDuckPauseAndMute()
	{
		using var game = new Game();
		var sounds = game.Get<AudioSource>("AudioPlayer");
		var teacher = game.Get<AudioSource>("Teacher");
		Assert.True(teacher.isPlaying);
		// The teacher's voice stops once the run starts.
		game.Start().Do("down 900 1500", "wait 0.2", "up", "send SoundSphere(Clone) OnCollisionEnter Ground");
		Assert.False(teacher.isPlaying);
		Assert.StartsWith("Splats", sounds.lastPlayed.name);
		var song = Die(game).Get<AudioSource>("DeathSongPlayer");
		Assert.True(song.isPlaying);
		game.Do("press AboutButton");
		// Opening About plays "bleep" and lowers the death song to a quarter of its volume, and
		// closing About restores it.
		Assert.Equal("bleep", sounds.lastPlayed.name);
		Assert.Equal(0.25f, song.volume, 3);
		game.Do("press UghWeGetItButton ughWeGetItAnimationEvent");
		Assert.Equal(1f, song.volume, 3);
		// Sending the new-score effect message to TopScoreBoard stops the death song.
		game.Do("send TopScoreBoard callInTheFuckingNewScoreFX");
		Assert.False(song.isPlaying);
		game.Do("press ContinueButton");
		Assert.Equal(0f, AudioListener.volume);
		game.Do("wait 0.6");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void J20_EffectsFollowTheRun()
	{
		using var game = new Game();
		GameObject title = game.Find("Title");
		game.Start();
		// After the tap, the camera rig is shaken away from its rest position.
		Assert.True(game.Find("CameraRig").transform.localPosition.magnitude > 0);
		game.Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.1", "send CloseCall OnTriggerEnter MainKid", "send SignTrigger OnTriggerEnter MainKid", "wait 1");
		Assert.True(title == null);
		Assert.True(game.Find("CeilingCollider").activeSelf);
		Assert.True(game.Find("ClassroomSign").activeSelf);
		Assert.Equal(game.Find("Main Camera").transform.position.x, game.Find("CeilingLights").transform.position.x, 3);
		// After the close call, Plus1 is expected to have no parent.
		Assert.True(game.Find("Plus1").transform.parent == null);
		Assert.Equal("1", game.Get<Text>("ScoreShadow").text);
		game.Do("send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 1.1", "send TopScoreBoard callInTheFuckingNewScoreFX");
		Assert.True(game.Find("NewTopScoreBurst").activeSelf);
		Assert.True(game.Find("BallBreakerBanner").activeSelf);
		// The played list keeps every clip, not only the last one, so both the high-score sound
		// and the banner sound can be found after the new-score effect.
		var played = game.Get<AudioSource>("AudioPlayer").played.Select(c => c.name).ToList();
		Assert.Contains("highScore", played);
		Assert.Contains("bannerUnlock", played);
	}

	[Fact]
	public void J21_PhysicsHelpersPushAndSound()
	{
		using var game = new Game();
		var body = game.Start().Do("wait 0.5").Get<Rigidbody>("MainKid");
		// The exact values show that StartWall sets the hero's x velocity to -3 and Ceiling sets y
		// to -1, rather than adding to the running speed.
		game.Do("send StartWall OnCollisionStay MainKid");
		Assert.Equal(-3f, body.velocity.x);
		game.Do("send Ceiling OnTriggerStay MainKid");
		Assert.Equal(-1f, body.velocity.y);
		// ClassroomWall pushes harder, to below -4 on x, within a frame or so.
		game.Do("send ClassroomWall OnCollisionEnter MainKid", "wait 0.05");
		Assert.True(body.velocity.x < -4f);
		game.Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.1", "send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 0.1");
		var glasses = game.Get<Rigidbody>("Glasses(Clone)");
		// On death the glasses fly up and forward. Half a second later their rise has slowed by
		// more than 0.5, and hitting the ground plays glassesHitGround.
		Assert.True(glasses.velocity.x > 2f && glasses.velocity.y > 4f);
		float rising = glasses.velocity.y;
		game.Do("wait 0.5", "send Glasses(Clone) OnCollisionEnter Ground");
		Assert.True(glasses.velocity.y < rising - 0.5f);
		Assert.Equal("glassesHitGround", game.Get<AudioSource>("AudioPlayer").lastPlayed.name);
	}

	[Fact]
	public void J22_ScreenFitsA2x3Screen()
	{
		// 1080 by 1620 is a 2:3 screen. Prepare runs before the Loader scene, so the camera and
		// level are fitted to this size.
		using var game = new Game(g => Screen.SetResolution(1080, 1620, false));
		GameObject cam = game.Find("Main Camera");
		Assert.Equal(4.85f, cam.GetComponent<Camera>().orthographicSize, 3);
		Assert.Equal(-0.54f, cam.transform.position.y, 3);
		Assert.Equal(3.1f, game.Find("Ceiling").transform.position.y, 3);
		Assert.InRange(game.Find("Title").transform.position.y, 2f - 0.12f, 2f + 0.12f);
	}

	[Fact]
	public void J23_DebugKeysAndTools()
	{
		using var game = new Game();
		// Tab slows time to 0.1 for a moment, U prints that unused assets are unloaded, and H
		// shakes the camera.
		game.Do("key Tab");
		Assert.Equal(0.1f, Time.timeScale);
		game.Do("wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("Resources.UnloadUnusedAssets", Printed(game, "key U"));
		game.Do("key H");
		Assert.True(game.Find("CameraRig").transform.localPosition.magnitude > 0.05f);
		// Setting capTwitterPic makes GUITest save HighScoreScreenShot.png within half a second
		// and show it as a sprite 1920 pixels tall, the screen height.
		game.Get<GUITest>("GUITest").capTwitterPic = true;
		game.Do("wait 0.5");
		Assert.True(File.Exists(game.Data + "/HighScoreScreenShot.png"));
		Assert.Equal(1920, game.Get<SpriteRenderer>("HighScoreSprite").sprite.texture.height);
		// PauseTrigger stops time by setting timeScale to 0.
		game.Do("send PauseTrigger OnTriggerEnter MainKid", "wait 1");
		Assert.Equal(0f, Time.timeScale);
	}
}
