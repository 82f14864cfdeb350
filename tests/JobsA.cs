// Jobs 1 to 12 of jobs.md, each driven through Level1 with the example host's commands.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test builds its own Game, and each Game resets the engine, so nothing carries over between
/// tests. The static helpers below are shared with RulesA, which reuses SaveUnlocks, Relock and
/// Spawn.
/// </summary>
public class JobsA
{
	/// <summary>Saves all three unlocks before the game starts, as an earlier session would have.</summary>
	internal static void SaveUnlocks(Game game)
	{
		// This runs from the prepare callback, before Scenes.Register and the Loader scene, so no
		// scene object exists yet and the helper makes its own SaveLoadManager. Its files land in
		// game.Data because the Game constructor sets Application.persistentDataPath before it
		// calls prepare.
		var save = new GameObject("Save").AddComponent<SaveLoadManager>();
		save.saveUnlockedNewGirlData();
		save.saveUnlockedFatKidData();
		save.saveUnlockedFootballKidData();
	}

	/// <summary>Undoes what ScoreManager.Start's unlock-all did, so that unlocking by score can be seen.</summary>
	internal static void Relock(Game game)
	{
		// Unlocks are reset in four places: the static flags, the Unlock* files in this test's
		// data folder, the three banner flags and the three display prefs. An unlock by score then
		// starts from nothing in every place the tests check.
		SyncIAP.hasUnlockedFatKid = SyncIAP.hasUnlockedFootballKid = SyncIAP.hasUnlockedNewGirl = false;
		// The "Unlock*" pattern matches every unlock file in the test's own folder, such as
		// UnlockFatKidData.dat, which JobsB deletes by name.
		foreach (string file in Directory.GetFiles(game.Data, "Unlock*")) File.Delete(file);
		var score = game.Get<ScoreManager>("Score");
		score.shouldPlayUnlockedNewGirlBanner = score.shouldPlayUnlockedFatKidBanner = score.shouldPlayUnlockedFootballKidBanner = false;
		// J12 expects DisplayEarnedUnlockedNewGirl to be 1 after 40 points, and that change can
		// only be seen because the pref is set to 0 here first.
		foreach (string key in new[] { "DisplayEarnedUnlockedNewGirl", "DisplayEarnedUnlockedThiccBoy", "DisplayEarnedUnlockedFootballkid" }) PlayerPrefs.SetInt(key, 0);
	}

	/// <summary>Spawns an enemy prefab of the generator (0 airplane, 1 bully, 2 basketball, 3 second bully).</summary>
	internal static GameObject Spawn(Game game, int prefab)
	{
		// Instantiate names the copy with "(Clone)", and that is the name the send commands use to
		// reach it, as in "send MainKid OnCollisionEnter PaperAirplane(Clone)".
		return Object.Instantiate(game.Get<EnemyGenerator>("EnemyGenerator").EnemyPrefabs[prefab]);
	}

	/// <summary>
	/// The scene's SaveLoadManager is looked up by name on every call rather than kept, since each
	/// test builds a new Game with new objects.
	/// </summary>
	static SaveLoadManager saves(Game game) { return game.Get<SaveLoadManager>("SaveLoadManager"); }

	/// <summary>
	/// The shared AudioPlayer's source is fetched again on each access. Its lastPlayed clip name is
	/// how these tests tell which sound played last.
	/// </summary>
	static AudioSource audio { get { return Singleton<AudioPlayer>.Instance.GetComponent<AudioSource>(); } }

	[Fact]
	public void J01_StartSelectsTheSavedUnlockedHero()
	{
		// Selected character 1 only takes effect because SaveUnlocks wrote the unlock files before
		// the Loader scene ran. RulesA shows that the same pref without saved unlocks falls back
		// to MainKid.
		using var game = new Game(g => { SaveUnlocks(g); PlayerPrefs.SetInt("SelectedCharacter", 1); });
		Assert.Equal("NewGirl", game.Hero.name);
		Assert.False(game.Find("MainKid").activeSelf);
		Assert.True(game.Find("NewGirlStomachFluid").activeSelf);
		Assert.Same(game.Hero.gameObject, game.Get<CameraController>("Main Camera").hero);
		// The best-score file follows the chosen hero, so each hero keeps its own top score.
		Assert.Equal(SaveLoadManager.newGirlScoreFileName, saves(game).bestScoreFileName);
		Assert.True(game.Find("NewGirlButton").activeSelf);
		Assert.False(game.Find("UnlockNewGirlButton").activeSelf);
		// The play count is already 1 on the start screen, before any tap, so loading Level1
		// counts as a play; J09 expects 2 after one retry.
		Assert.Equal(1, saves(game).loadNumTimesPlayed());
		// This banner flag is expected to be set at start with no points scored; Relock clears it
		// for tests that need to watch unlocks by score.
		Assert.True(game.Get<ScoreManager>("Score").shouldPlayUnlockedFootballKidBanner);
		Assert.Equal(2, Singleton<AudioPlayer>.Instance.vomitNoises.Length);
		Assert.False(game.Find("RetryButton").activeSelf);
		// Find returns null for an object that is absent from the scene, while the checks above
		// use activeSelf for objects that exist but are hidden.
		Assert.Null(game.Find("GameCenterBadge"));
	}

	[Fact]
	public void J02_TapStartsTheRunAndClearsTheStartScreen()
	{
		// The prepare callback saves a best score of 12 into the fresh data folder before the
		// scene loads, and after the tap it shows as "12" in TopScoreText.
		using var game = new Game(g => new GameObject("Save").AddComponent<SaveLoadManager>().saveScore(12));
		// Start taps the screen centre, 540 by 960 on the 1080 by 1920 screen the Game sets, and
		// waits 0.2 seconds in all.
		game.Start();
		Assert.Equal("12", game.Get<Text>("TopScoreText").text);
		Assert.Equal("Shocked", game.Get<Animator>("Teacher").currentState);
		Assert.True(game.Find("Vomit").activeSelf);
		// Title is expected gone right after the tap, while CharacterSelectButton still exists and
		// is only destroyed within the next second.
		Assert.Null(game.Find("Title"));
		Assert.False(game.Find("TapToStart").activeSelf);
		Assert.NotNull(game.Find("CharacterSelectButton"));
		game.Do("wait 1");
		Assert.Null(game.Find("CharacterSelectButton"));
		Assert.Null(game.Find("CanvasHowToPlay"));
		Assert.Null(game.Find("NewGirl"));
	}

	[Fact]
	public void J03_TheHeroRunsAndTheLevelFollows()
	{
		using var game = new Game();
		// Sending OnTriggerEnter to TurnOnScoreBoard with MainKid as the other object switches on
		// the score board and the enemy generator, which the last checks confirm.
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 5");
		Transform hero = game.Hero.transform;
		Assert.InRange(hero.GetComponent<Rigidbody>().velocity.x, 3.5f, 4.5f);
		// The camera is expected to stay 3 units ahead of the hero on x, to two decimal places.
		Assert.Equal(hero.position.x + 3, game.Find("Main Camera").transform.position.x, 2);
		Assert.Equal(24f, game.Find("Floor1").transform.position.x);
		Assert.Equal(24f, game.Find("BG1").transform.position.x);
		Assert.NotEqual(5f, game.Find("Cloud").transform.position.x);
		// Locker and poster clones are gathered to check that props spawn ahead of the hero and
		// that none is left more than about 10 units behind.
		var props = Engine.Objects.Where(go => go.name == "Locker(Clone)" || go.name == "Poster(Clone)").ToList();
		Assert.Contains(props, go => go.transform.position.x > hero.position.x);
		Assert.All(props, go => Assert.True(go.transform.position.x >= hero.position.x - 10.1f));
		Assert.Equal("Shown", game.Get<Animator>("Score").currentState);
		Assert.True(game.Find("EnemyGenerator").activeSelf);
		// Lifting the hero one unit off the floor for a tenth of a second is expected to set the
		// animator's inAir flag and keep the hero's own audio source silent.
		hero.position += Vector3.up;
		game.Do("wait 0.1");
		Assert.True(hero.GetComponent<Animator>().GetBool("inAir"));
		Assert.False(hero.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void J04_HoldingVomitsTowardThePointer()
	{
		using var game = new Game();
		// The press at 1000 by 1800 is low and to the right on the 1080 by 1920 screen, and it is
		// held for half a second.
		game.Start().Do("down 1000 1800", "wait 0.5");
		var vomit = game.Get<Vomit>("Vomit");
		Assert.True(vomit.GetComponent<ParticleEmitter>().emit);
		Assert.True(game.Get<Neck>("Neck").isTwitching);
		Assert.NotEqual(1f, game.Find("Head").transform.rotation.w, 3);
		// The full meter holds 3 seconds, as J10 shows, so after half a second of holding the
		// expected 2.5 (range 2.3 to 2.7) means the meter drains one second per second held.
		Assert.InRange(vomit.howManySecondsOfPukeLeft(), 2.3f, 2.7f);
		Assert.True(game.Find("MainKidStomachFluid").transform.localPosition.y < 0);
		Assert.NotEqual(0f, game.Hero.GetComponent<Rigidbody>().velocity.y);
		// The ground hit on SoundSphere is sent by hand to get the splat sound; releasing the
		// press then stops both the emitting and the neck twitch.
		game.Do("send SoundSphere(Clone) OnCollisionEnter Ground", "up", "wait 0.5");
		Assert.StartsWith("Splats", audio.lastPlayed.name);
		Assert.False(vomit.GetComponent<ParticleEmitter>().emit);
		Assert.False(game.Get<Neck>("Neck").isTwitching);
		float left = vomit.howManySecondsOfPukeLeft();
		game.Do("wait 1");
		// One second after release the meter is expected to gain 0.1, so it refills at a tenth of
		// the rate it drains.
		Assert.Equal(left + 0.1f, vomit.howManySecondsOfPukeLeft(), 2);
	}

	[Fact]
	public void J05_PukingEnemiesToDeathScores()
	{
		using var game = new Game();
		game.Start();
		var vomit = game.Get<Vomit>("Vomit");
		float puke = vomit.howManySecondsOfPukeLeft();
		// The loop sends 94 particle hits to HeadCollider before any frame runs, and the wait that
		// follows lets the enemy's death and the score update take effect.
		for (int i = 0; i < 94; i++) game.Do("send HeadCollider OnParticleCollision Vomit");
		game.Do("wait 0.05");
		Assert.Equal("Vomited", game.Find("HeadCollider").transform.parent.GetComponent<Animator>().currentState);
		Assert.Equal("1", game.Get<Text>("Score").text);
		// Killing the enemy is expected to give back between 0.2 and 0.3 seconds of puke.
		Assert.InRange(vomit.howManySecondsOfPukeLeft() - puke, 0.2f, 0.3f);
		Assert.True(game.Find("GreenTopScore").activeSelf);
		// The score is saved as it rises, not only at game over, since loadScore already reads 1
		// during the run.
		Assert.Equal(1, saves(game).loadScore());
		// The first particle hit on the airplane leaves the score at 1 and the second makes it 2,
		// so here an airplane takes two hits to bring down.
		game.Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.05", "send PaperAirplane(Clone) OnParticleCollision Vomit", "wait 0.05");
		Assert.Equal("1", game.Get<Text>("Score").text);
		game.Do("send PaperAirplane(Clone) OnParticleCollision Vomit", "wait 0.05");
		Assert.Equal("2", game.Get<Text>("Score").text);
		// A close call adds one point on its own.
		game.Do("send CloseCall OnTriggerEnter MainKid", "wait 0.05");
		Assert.Equal("3", game.Get<Text>("Score").text);
		Assert.Equal(3, saves(game).loadScore());
	}

	[Fact]
	public void J06_GeneratorsSpawnEnemiesAndKids()
	{
		using var game = new Game();
		// Three seconds after the generators are switched on, at least one airplane and at least
		// two cloned Kid objects are expected.
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 3");
		Assert.NotNull(game.Find("PaperAirplane(Clone)"));
		Assert.True(Engine.Objects.Count(go => go.GetComponent<Kid>() && go.name.EndsWith("(Clone)")) >= 2);
		// With turnOffEnemies set, every airplane present four seconds later must already be in
		// the earlier list, so no new airplane spawns. Airplanes that were there before may still
		// be destroyed, which Assert.All over the current set allows.
		Singleton<BB1Settings>.Instance.turnOffEnemies = true;
		var before = Engine.Objects.Where(go => go.GetComponent<PaperAirplane>()).ToList();
		game.Do("wait 4");
		Assert.All(Engine.Objects.Where(go => go.GetComponent<PaperAirplane>()), go => Assert.Contains(go, before));
	}

	[Fact]
	public void J07_PowerUpsSpawnAndTakeEffect()
	{
		using var game = new Game();
		// Holding for 3.5 seconds empties the full 3-second meter, and 3.6 seconds released
		// refills about 0.36. The hamburger's 2.25 then gives about 2.61, below the cap of 3 that
		// RulesA checks, so the full gain can be measured.
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "down 1000 1800", "wait 3.5", "up", "wait 3.6");
		var vomit = game.Get<Vomit>("Vomit");
		float puke = vomit.howManySecondsOfPukeLeft();
		game.Do("send Hamburger(Clone) OnTriggerEnter MainKid", "wait 0.05");
		Assert.Equal(puke + 2.25f, vomit.howManySecondsOfPukeLeft(), 1);
		Assert.Equal("HamburgerGet", audio.lastPlayed.name);
		// Raising the score by 15 brings a helmet power-up, matching the first entry of RulesA's
		// helmet schedule. The further 35 brings the total to 50, where rotten food appears.
		game.Get<ScoreManager>("Score").updateScore(15);
		game.Do("wait 0.05", "send HelmetPowerUp(Clone) OnTriggerEnter MainKid", "wait 0.05");
		Assert.True(game.Hero.isWearingHelmet);
		Assert.Null(game.Find("HelmetPowerUp(Clone)"));
		game.Get<ScoreManager>("Score").updateScore(35);
		game.Do("wait 0.05", "send RottenFood(Clone) OnTriggerEnter MainKid", "wait 3");
		// Three seconds after the rotten food, the test expects spewing, the rumbling sound, a kid
		// every 0.5 seconds and a run speed near 6 rather than near 4.
		Assert.True(vomit.uncontrollableSpewing);
		Assert.True(game.Find("RumblingAudio").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0.5f, game.Get<KiddieGenerator>("KiddieGenerator").timeToGenerateKiddy);
		Assert.InRange(game.Hero.GetComponent<Rigidbody>().velocity.x, 5.5f, 6.5f);
		// The extra 3.1 seconds takes the total past six seconds, and spewing and rumbling stop;
		// RulesA checks this timing more finely.
		game.Do("wait 3.1");
		Assert.False(vomit.uncontrollableSpewing);
		Assert.False(game.Find("RumblingAudio").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void J08_AnAirplaneKillsTheHeroAndTheGameIsOver()
	{
		using var game = new Game();
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.05");
		// 30 points is above 25 and below 50, so at death only the 25-point achievement is
		// expected, and the leaderboard gets 30.
		game.Get<ScoreManager>("Score").updateScore(30);
		game.Do("send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 0.05");
		Hero hero = game.Hero;
		Assert.True(hero.isHeroDead());
		Assert.Equal("Dead", hero.GetComponent<Animator>().currentState);
		// 0.7071 is the z part of a quaternion turned 90 degrees about z, so the dead hero lies on
		// its side.
		Assert.Equal(0.7071f, hero.transform.rotation.z, 3);
		// The hero's Rigidbody is expected to be removed, not just frozen.
		Assert.Null(hero.GetComponent<Rigidbody>());
		Assert.NotNull(game.Find("Glasses(Clone)"));
		Assert.False(game.Find("KiddieGenerator").activeSelf);
		Assert.Equal(30, Social.Active.bestScores[GPIDConstants.leaderboard_most_points]);
		Assert.True(Social.Active.achievements.ContainsKey(GPIDConstants.achievement_hit_25));
		Assert.False(Social.Active.achievements.ContainsKey(GPIDConstants.achievement_hit_50));
		Assert.False(game.Find("RetryButton").activeSelf);
		// The game-over buttons only show about a second after death, which is why Die and the
		// other tests wait 1.1 seconds.
		game.Do("wait 1");
		foreach (string button in new[] { "RetryButton", "RateGameButton", "AboutButton", "LeaderboardsButton", "BallBreakerBanner" })
			Assert.True(game.Find(button).activeSelf, button);
		Assert.False(game.Find("BigBoyBanner").activeSelf);
		Assert.Equal("deathSong", game.Find("DeathSongPlayer").GetComponent<AudioSource>().lastPlayed.name);
		Assert.Equal("SlideIn", game.Get<Animator>("TopScoreBoard").currentState);
	}

	[Fact]
	public void J09_RetryReloadsLevel1AfterItsSound()
	{
		using var game = new Game();
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.05", "send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 1.1");
		// The press names retryAnimationEvent, the method the button's animation calls. Half a
		// second later the level has not reloaded yet and the hero is still dead.
		game.Do("press RetryButton retryAnimationEvent", "wait 0.5");
		Assert.True(game.Hero.isHeroDead());
		// After 1.1 seconds in all, the level has reloaded with a living hero and the play count
		// has risen to 2.
		game.Do("wait 0.6");
		Assert.False(game.Hero.isHeroDead());
		Assert.Equal("HeroSick", game.Hero.GetComponent<Animator>().currentState);
		Assert.Equal(2, saves(game).loadNumTimesPlayed());
	}

	[Fact]
	public void J10_ContinueResetsTheHeroForAnotherRun()
	{
		using var game = new Game();
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.05", "send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 1.1");
		// Continue mutes everything through AudioListener.volume and stops the death song; the
		// volume is back to 1 within the next 0.5 seconds.
		game.Do("press ContinueButton", "wait 0.1");
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(game.Find("DeathSongPlayer").GetComponent<AudioSource>().isPlaying);
		game.Do("wait 0.5");
		Hero hero = game.Hero;
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("Dizzy", hero.GetComponent<Animator>().currentState);
		Assert.Equal(1f, hero.transform.rotation.w, 3);
		// FreezeAll holds the hero still until the next tap, and after that tap the constraints
		// are expected to be lifted.
		Assert.Equal(RigidbodyConstraints.FreezeAll, hero.GetComponent<Rigidbody>().constraints);
		// Continue refills the meter to the full 3 seconds.
		Assert.Equal(3f, hero.vomit.GetComponent<Vomit>().howManySecondsOfPukeLeft());
		Assert.Null(game.Find("Glasses(Clone)"));
		Assert.Null(game.Find("PaperAirplane(Clone)"));
		Assert.False(game.Find("RetryButton").activeSelf);
		Assert.False(game.Find("BallBreakerBanner").activeSelf);
		Assert.True(game.Find("TapToStart").activeSelf);
		game.Start();
		Assert.Equal("Run", hero.GetComponent<Animator>().currentState);
		Assert.NotEqual(RigidbodyConstraints.FreezeAll, hero.GetComponent<Rigidbody>().constraints);
		Assert.True(game.Find("KiddieGenerator").activeSelf);
		// Engine.Errors must stay empty through the whole death, continue and restart sequence.
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J11_TheMenuSelectsAnUnlockedHero()
	{
		using (var locked = new Game())
		{
			// With no saved unlocks, the locked button brings up the buy button, keeps Confirm
			// hidden and plays "locked". The first game is disposed, deleting its folder, before
			// the second one starts.
			locked.Do("press CharacterSelectButton", "press UnlockFatKidButton");
			Assert.True(locked.Find("BuyFatKidButton").activeSelf);
			Assert.False(locked.Find("ConfirmButton").activeSelf);
			Assert.Equal("locked", audio.lastPlayed.name);
		}
		using var game = new Game(SaveUnlocks);
		game.Do("press CharacterSelectButton");
		Assert.True(game.Find("CanvasCharacterSelect").activeSelf);
		Assert.True(game.Find("MainKidGlow").activeSelf);
		Assert.True(game.Find("FatKidUnlockFX1").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("DisplayEarnedUnlockedThiccBoy"));
		game.Do("press FatKidButton");
		var button = (RectTransform)game.Find("FatKidButton").transform;
		// The arrow is placed 5 units to the left of the chosen button.
		Assert.Equal(button.anchoredPosition.x - 5, ((RectTransform)game.Find("Arrow").transform).anchoredPosition.x);
		Assert.True(game.Find("FatKidGlow").activeSelf);
		Assert.False(game.Find("MainKidGlow").activeSelf);
		Assert.Equal("Selected", game.Get<Animator>("FatKidButton").currentState);
		Assert.True(game.Find("ConfirmButton").activeSelf);
		game.Do("press ConfirmButton");
		Assert.Equal("FatKid", game.Hero.name);
		// Confirming stores 2 for FatKid in SelectedCharacter; J01 uses 1 for NewGirl and RulesA
		// uses 3 for FootballKid.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCharacter"));
		Assert.Equal(SaveLoadManager.fatKidScoreFileName, saves(game).bestScoreFileName);
		Assert.Equal("thiccBoy", audio.lastPlayed.name);
		Assert.False(game.Find("CanvasCharacterSelect").activeSelf);
		// Choosing NewGirl and then pressing Back leaves FatKid as both the hero and
		// ConfirmButton's character, so a choice only counts once it is confirmed.
		game.Do("press CharacterSelectButton", "press NewGirlButton", "press BackButton");
		Assert.Equal("FatKid", game.Hero.name);
		Assert.Equal(SetCharacter.Character.FatKid, game.Get<ConfirmCharacterSelectButton>("ConfirmButton").character);
		Assert.False(game.Find("CanvasCharacterSelect").activeSelf);
	}

	[Fact]
	public void J12_ScoringUnlocksCharacters()
	{
		using var game = new Game();
		Assert.Equal("Blinking", game.Get<Animator>("CharacterSelectButton").currentState);
		// Relock clears the unlocks present at start, so UnlockAllButton must write the football
		// kid file again. A second Relock clears that too before scoring begins.
		Relock(game);
		game.Do("press UnlockAllButton");
		Assert.True(saves(game).loadUnlockedFootballKidData());
		Relock(game);
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "wait 0.05");
		// 40 points reaches the first threshold: NewGirl is saved, flagged and marked for display,
		// while FatKid stays locked.
		game.Get<ScoreManager>("Score").updateScore(40);
		Assert.True(saves(game).loadUnlockedNewGirlData());
		Assert.False(saves(game).loadUnlockedFatKidData());
		Assert.True(SyncIAP.hasUnlockedNewGirl);
		Assert.Equal(1, PlayerPrefs.GetInt("DisplayEarnedUnlockedNewGirl"));
		// Dying afterwards shows NewGirlBanner and keeps BigBoyBanner hidden.
		game.Do("send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 1.1");
		Assert.True(game.Find("NewGirlBanner").activeSelf);
		Assert.False(game.Find("BigBoyBanner").activeSelf);
	}
}
