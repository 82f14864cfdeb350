// The rules and branches that jobs 13 to 23 rest on.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class RulesB
{
	/// <summary>
	/// Serializable only so that setup can write an object of a type other than a score into the
	/// score file, so that loading has something foreign to reject.
	/// </summary>
	[Serializable]
	public class NotAScore
	{
		public int bestScore = 7;
	}

	/// <summary>A game on the next play after timesBefore plays, optionally after the rate button was clicked.</summary>
	static Game Played(int timesBefore, bool clickedRate = false)
	{
		return new Game(g =>
		{
			// The count is saved through a fresh SaveLoadManager before the game starts, so the
			// test relies on no particular file format.
			new GameObject("Saver").AddComponent<SaveLoadManager>().saveNumTimesPlayed(timesBefore);
			if (clickedRate) PlayerPrefs.SetInt("ClickedRate", RateGameButton.CLICKED_RATE_BUTTON);
		});
	}

	[Fact]
	public void SaveFilesReadMissingAsEmptyAndRefuseOtherTypes()
	{
		// Setup writes a serialized NotAScore at the main score file path before the game loads
		// it.
		using var game = new Game(g =>
		{
			using var file = File.Create(Application.persistentDataPath + SaveLoadManager.mainKidScoreFileName);
			new BinaryFormatter().Serialize(file, new NotAScore());
		});
		var saves = game.Get<SaveLoadManager>("SaveLoadManager");
		// A file holding another type makes loadScore throw SerializationException rather than
		// return a default.
		Assert.Throws<SerializationException>(() => saves.loadScore());
		// Deleting every .dat file under game.Data leaves no saves, so each loader below falls
		// back to 0 or false.
		foreach (string f in Directory.GetFiles(game.Data, "*.dat")) File.Delete(f);
		Assert.Equal(0, saves.loadScore());
		Assert.Equal(0, saves.loadNumTimesPlayed());
		Assert.False(saves.loadUnlockedNewGirlData() || saves.loadUnlockedFatKidData() || saves.loadUnlockedFootballKidData());
	}

	/// <summary>
	/// With 19 earlier plays this is the 20th play, so the buttons swap; with 20 earlier plays it
	/// is the 21st, so they stay put.
	/// </summary>
	[Theory]
	[InlineData(19, true)]
	[InlineData(20, false)]
	public void DarkPatternSwapsRateAndRetryOnEvery20thPlay(int timesBefore, bool swapped)
	{
		using var game = Played(timesBefore);
		// When swapped, Retry sits at y 400 and Rate at 700; otherwise the two positions are
		// reversed.
		Assert.Equal(swapped ? 400 : 700, game.Find("RetryButton").transform.position.y);
		Assert.Equal(swapped ? 700 : 400, game.Find("RateGameButton").transform.position.y);
	}

	[Fact]
	public void AfterRatingDarkPatternRemovesRateAndMovesContinue()
	{
		// Zero earlier plays keeps the 20th-play swap out of the way, so only the clicked-rate
		// flag decides the layout.
		using var game = Played(0, true);
		Assert.Null(game.Find("RateGameButton"));
		Assert.Equal(400, game.Find("RetryButton").transform.position.y);
		Vector3 moved = game.Find("ContinueButton").transform.localPosition;
		Assert.Equal(540, moved.x);
		Assert.Equal(697, moved.y);
	}

	[Fact]
	public void APurchaseCompletesOnceAndNoAdsLastsTheSession()
	{
		using (var game = new Game())
		{
			// ScoreManager.Start's testing unlock has saved FootballKid; a first purchase finds no saved unlock.
			File.Delete(game.Data + "/UnlockFootballKidData.dat");
			var confirm = game.Get<ConfirmCharacterSelectButton>("ConfirmButton");
			// The short wait lets the character screen open before purchaseComplete, which then
			// selects FootballKid.
			game.Do("press CharacterSelectButton", "wait 0.1", "send BuyFootballKidButton purchaseComplete");
			Assert.Equal(SetCharacter.Character.FootballKid, confirm.character);
			// A second purchaseComplete after picking MainKid leaves MainKid selected, and the buy
			// button is gone.
			game.Do("press MainKidButton", "send BuyFootballKidButton purchaseComplete", "wait 0.1");
			Assert.Equal(SetCharacter.Character.MainKid, confirm.character);
			Assert.Null(game.Find("BuyFootballKidButton"));
		}
		// hasPurchasedNoAds is static and is set before this game starts, so NoAdsButton is absent
		// from the start.
		using (var again = new Game(g => SyncIAP.hasPurchasedNoAds = true))
			Assert.Null(again.Find("NoAdsButton"));
	}

	[Fact]
	public void OnIPhoneRateOpensITunesAndIOSObjectsStay()
	{
		using var game = new Game(platform: RuntimePlatform.IPhonePlayer);
		game.Do("press CharacterSelectButton", "wait 0.1");
		Assert.NotNull(game.Find("RestoreIAPButton"));
		Assert.NotNull(game.Find("GameCenterBadge"));
		game.Do("press BackButton", "wait 0.1");
		// The press fires the rate animation event, and the 0.7 second wait lets exactly one URL
		// open, which is then checked by its prefix.
		JobsB.Die(game).Do("press RateGameButton rateGameAnimationEvent", "wait 0.7");
		Assert.StartsWith("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=YOUR_IPHONE_APP_ID", Assert.Single(Application.openedURLs));
	}

	/// <summary>
	/// Each row gives a screen width and height, then the expected orthographic size, camera y and
	/// ceiling y.
	/// </summary>
	[Theory]
	[InlineData(1080, 1920, 5f, 0f, 4.5f)]
	[InlineData(1080, 1800, 5.32f, -0.24f, 3.8f)]
	[InlineData(1200, 1920, 5.14f, -0.38f, 3.5f)]
	[InlineData(1536, 2048, 4.27f, -0.89f, 2.5f)]
	public void CameraFitsEachAspectBand(int width, int height, float size, float cameraY, float ceilingY)
	{
		using var game = new Game(g => Screen.SetResolution(width, height, false));
		GameObject cam = game.Find("Main Camera");
		// The 3 means values are compared to three decimal places.
		Assert.Equal(size, cam.GetComponent<Camera>().orthographicSize, 3);
		Assert.Equal(cameraY, cam.transform.position.y, 3);
		Assert.Equal(ceilingY, game.Find("Ceiling").transform.position.y, 3);
	}

	[Fact]
	public void TheWebsiteLinkOpensOnlyItsAddress()
	{
		using var game = new Game();
		JobsB.Die(game).Do("press AboutButton", "press WebsiteLink openTwitterApp");
		// openedURLs must hold exactly one entry, the WebsiteLink component's profileName.
		Assert.Equal(new[] { game.Get<OpenSocialMediaApp>("WebsiteLink").profileName }, Application.openedURLs);
	}
}
