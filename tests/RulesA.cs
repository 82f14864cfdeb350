// The rules and branches that jobs 1 to 12 rest on, driven through Level1.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Many of these tests are Theory rows placed on both sides of a threshold, so each row pins one
/// side of a rule.
/// </summary>
public class RulesA
{
	static ScoreManager score(Game game) { return game.Get<ScoreManager>("Score"); }

	/// <summary>The enemies spawned over that many seconds, in order, without "(Clone)".</summary>
	static List<string> spawns(Game game, float seconds, Action eachFrame = null)
	{
		// The set records each enemy object only once, so an enemy that stays on screen for many
		// frames is named once, and the names keep their spawn order.
		var seen = new HashSet<GameObject>();
		var names = new List<string>();
		// The loop runs seconds times 60 waits of 0.016 seconds each; for 40 seconds that is 2400
		// waits, about 38.4 seconds of game time.
		for (int i = 0; i < seconds * 60; i++)
		{
			// eachFrame runs before each wait, which lets a test pin generator state, as
			// BasketballRunsAreBrokenUp does with basketballsInARow.
			eachFrame?.Invoke();
			game.Do("wait 0.016");
			foreach (GameObject go in Engine.Objects.Where(g => g.GetComponent<PaperAirplane>() || g.GetComponent<Bully>() || g.GetComponent<Basketball>()))
				if (seen.Add(go)) names.Add(go.name.Replace("(Clone)", ""));
		}
		return names;
	}

	/// <summary>
	/// At 4 points only airplanes spawn, 5 adds Bully1, 40 adds Basketball and 75 adds Bully2. The
	/// names are deduplicated and sorted, so only which kinds appear is checked, not how often.
	/// </summary>
	[Theory]
	[InlineData(4, "PaperAirplane")]
	[InlineData(5, "Bully1 PaperAirplane")]
	[InlineData(40, "Basketball Bully1 PaperAirplane")]
	[InlineData(75, "Basketball Bully1 Bully2 PaperAirplane")]
	public void EnemiesWidenWithTheScore(int points, string expected)
	{
		using var game = new Game();
		// The score is raised before the generators are switched on, so the first spawns already
		// see it.
		score(game).updateScore(points);
		game.Do("send TurnOnScoreBoard OnTriggerEnter MainKid");
		Assert.Equal(expected, string.Join(" ", spawns(game, 40).Distinct().OrderBy(n => n)));
	}

	[Fact]
	public void BasketballRunsAreBrokenUp()
	{
		using var game = new Game();
		score(game).updateScore(40);
		game.Do("send TurnOnScoreBoard OnTriggerEnter MainKid");
		var generator = game.Get<EnemyGenerator>("EnemyGenerator");
		// With basketballsInARow pinned at 3 every frame, no basketball spawns in 30 seconds while
		// bullies still do, so three in a row blocks a fourth.
		var held = spawns(game, 30, () => generator.basketballsInARow = 3);
		Assert.DoesNotContain("Basketball", held);
		Assert.Contains("Bully1", held);
		generator.basketballsInARow = 0;
		// Each spawn becomes B for a basketball or a dot otherwise, so BBBB would mean four
		// basketballs in a row.
		string run = string.Concat(spawns(game, 60).Select(n => n == "Basketball" ? 'B' : '.'));
		Assert.Contains("B", run);
		Assert.DoesNotContain("BBBB", run);
	}

	[Fact]
	public void TheHolyHelmetTakesThreeHits()
	{
		// Saved unlocks and a selected character of 3 give FootballKid, who starts wearing both
		// helmets.
		using var game = new Game(g => { JobsA.SaveUnlocks(g); PlayerPrefs.SetInt("SelectedCharacter", 3); });
		Hero hero = game.Hero;
		Assert.True(hero.isWearingHolyHelmet && hero.isWearingHelmet);
		// The first punch leaves the holy helmet on and the second takes it off, keeping the
		// normal helmet. The third knocks that helmet off as a HelmetProp with the helmetOff
		// sound, and only the fourth kills.
		JobsA.Spawn(game, 1);
		game.Do("wait 0.05", "send PunchHitBox OnTriggerEnter FootballKid");
		Assert.True(hero.isWearingHolyHelmet);
		game.Do("send PunchHitBox OnTriggerEnter FootballKid");
		Assert.False(hero.isWearingHolyHelmet);
		Assert.True(hero.isWearingHelmet);
		Assert.Null(game.Find("HelmetProp(Clone)"));
		game.Do("send PunchHitBox OnTriggerEnter FootballKid", "wait 0.05");
		Assert.False(hero.isWearingHelmet);
		Assert.NotNull(game.Find("HelmetProp(Clone)"));
		Assert.Equal("helmetOff", Singleton<AudioPlayer>.Instance.GetComponent<AudioSource>().lastPlayed.name);
		Assert.False(hero.isHeroDead());
		game.Do("send PunchHitBox OnTriggerEnter FootballKid");
		Assert.True(hero.isHeroDead());
	}

	[Fact]
	public void APowerUpHelmetTakesOneHit()
	{
		using var game = new Game();
		game.Do("send TurnOnScoreBoard OnTriggerEnter MainKid");
		// At 15 points a helmet appears and is picked up. One punch knocks it off as a prop, and
		// the second punch kills.
		score(game).updateScore(15);
		game.Do("wait 0.05", "send HelmetPowerUp(Clone) OnTriggerEnter MainKid");
		Hero hero = game.Hero;
		Assert.True(hero.isWearingHelmet);
		Assert.False(hero.isWearingHolyHelmet);
		JobsA.Spawn(game, 1);
		game.Do("wait 0.05", "send PunchHitBox OnTriggerEnter MainKid", "wait 0.05");
		Assert.False(hero.isWearingHelmet);
		Assert.NotNull(game.Find("HelmetProp(Clone)"));
		Assert.False(hero.isHeroDead());
		game.Do("send PunchHitBox OnTriggerEnter MainKid");
		Assert.True(hero.isHeroDead());
	}

	[Fact]
	public void ThePukeMeterDrainsRefillsAndIsCapped()
	{
		using var game = new Game();
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid", "down 1000 1800", "wait 1");
		var vomit = game.Get<Vomit>("Vomit");
		var emitter = vomit.GetComponent<ParticleEmitter>();
		float held = vomit.howManySecondsOfPukeLeft();
		// One second of holding takes about one second from the full 3.
		Assert.InRange(held, 1.95f, 2.15f);
		game.Do("up", "wait 6");
		// Six seconds released refills 0.6, at 0.1 per second.
		Assert.InRange(vomit.howManySecondsOfPukeLeft() - held, 0.55f, 0.65f);
		game.Do("send Hamburger(Clone) OnTriggerEnter MainKid", "wait 0.05");
		// About 2.05 plus 0.6 plus the hamburger's 2.25 would give about 4.9, so the result of 3
		// shows the cap.
		Assert.Equal(3f, vomit.howManySecondsOfPukeLeft(), 1);
		game.Do("down 1000 1800", "wait 4");
		// Holding for 4 seconds from 3 empties the meter: emitting stops, but the neck keeps
		// twitching while the press is held.
		Assert.InRange(vomit.howManySecondsOfPukeLeft(), -0.02f, 0.02f);
		Assert.False(emitter.emit);
		Assert.True(game.Get<Neck>("Neck").isTwitching);
	}

	[Fact]
	public void RottenFoodSpewsForSixSecondsAndShields()
	{
		using var game = new Game();
		game.Start().Do("send TurnOnScoreBoard OnTriggerEnter MainKid");
		score(game).updateScore(50);
		game.Do("wait 0.05", "send RottenFood(Clone) OnTriggerEnter MainKid", "wait 1");
		var vomit = game.Get<Vomit>("Vomit");
		Assert.True(vomit.GetComponent<ParticleEmitter>().emit);
		float puke = vomit.howManySecondsOfPukeLeft();
		// The airplane hit during spewing does not kill, and the meter does not drain. At 1 plus
		// 4.8 seconds spewing still goes on, and by 6.1 seconds it has ended.
		game.Do("send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 4.8");
		Assert.False(game.Hero.isHeroDead());
		Assert.True(vomit.uncontrollableSpewing);
		Assert.True(vomit.howManySecondsOfPukeLeft() >= puke);
		game.Do("wait 0.3");
		Assert.False(vomit.uncontrollableSpewing);
		Assert.False(vomit.GetComponent<ParticleEmitter>().emit);
		// The kid interval is back to 2.5, and two seconds later the speed is back near 4.
		Assert.Equal(2.5f, game.Get<KiddieGenerator>("KiddieGenerator").timeToGenerateKiddy);
		game.Do("wait 2");
		Assert.InRange(game.Hero.GetComponent<Rigidbody>().velocity.x, 3.5f, 4.5f);
	}

	[Theory]
	[InlineData(39, 0, null)]
	[InlineData(40, 1, "NewGirlBanner")]
	[InlineData(150, 2, "BigBoyBanner")]
	[InlineData(300, 3, "BallBreakerBanner")]
	public void ScoreThresholdsUnlockAndTheBestBannerShows(int points, int unlocked, string banner)
	{
		using var game = new Game();
		JobsA.Relock(game);
		score(game).updateScore(points);
		var saves = game.Get<SaveLoadManager>("SaveLoadManager");
		Assert.Equal(new[] { unlocked > 0, unlocked > 1, unlocked > 2 },
			new[] { saves.loadUnlockedNewGirlData(), saves.loadUnlockedFatKidData(), saves.loadUnlockedFootballKidData() });
		// The airplane is spawned by hand because the generators were never switched on.
		JobsA.Spawn(game, 0);
		game.Do("wait 0.05", "send MainKid OnCollisionEnter PaperAirplane(Clone)", "wait 1.1");
		foreach (string name in new[] { "NewGirlBanner", "BigBoyBanner", "BallBreakerBanner" })
			Assert.Equal(name == banner, game.Find(name).activeSelf);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void ALockedSavedHeroFallsBackToMainKid(int saved)
	{
		// Without saved unlocks, every saved choice from 1 to 3 falls back to MainKid, the pref is
		// reset to 0 and only one hero is active.
		using var game = new Game(g => PlayerPrefs.SetInt("SelectedCharacter", saved));
		Assert.Equal("MainKid", game.Hero.name);
		Assert.Single(Engine.Objects, go => go.activeSelf && go.GetComponent<Hero>());
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedCharacter"));
		Assert.True(game.Find("MainKidStomachFluid").activeSelf);
		Assert.Equal(SaveLoadManager.mainKidScoreFileName, game.Get<SaveLoadManager>("SaveLoadManager").bestScoreFileName);
	}

	[Theory]
	[InlineData(200, 300, null, false)]
	[InlineData(880, 300, null, false)]
	[InlineData(351, 300, null, true)]
	[InlineData(540, 960, "HowToPlayButton", false)]
	[InlineData(540, 960, "CharacterSelectButton", false)]
	public void OnlyATapAwayFromTheMenuStartsTheRun(int x, int y, string opened, bool starts)
	{
		using var game = new Game();
		if (opened != null) game.Do("press " + opened);
		// Of the taps at y 300, x 200 and x 880 are expected not to start the run while x 351
		// does. A centre tap with How to Play or the character menu open does not start it either.
		game.Do($"down {x} {y}", "wait 0.1", "up", "wait 1.1");
		Assert.Equal(starts, game.Hero.tappedToStart);
		Assert.Equal(starts ? "Shocked" : "Idle", game.Get<Animator>("Teacher").currentState);
		Assert.Equal(starts, game.Find("CharacterSelectButton") == null);
	}

	[Fact]
	public void HelmetsAndRottenFoodComeAtTheirScores()
	{
		using var game = new Game();
		game.Do("send TurnOnScoreBoard OnTriggerEnter MainKid");
		var helmets = new List<int>();
		var rotten = new List<int>();
		int count(string name) { return Engine.Objects.Count(go => go.name == name); }
		// The score rises by one point per step from 1 to 300, with a frame between steps, and
		// each score at which a new helmet or rotten food clone appears is recorded.
		for (int points = 1; points <= 300; points++)
		{
			int h = count("HelmetPowerUp(Clone)"), r = count("RottenFood(Clone)");
			score(game).updateScore(1);
			game.Do("wait 0.016");
			if (count("HelmetPowerUp(Clone)") > h) helmets.Add(points);
			if (count("RottenFood(Clone)") > r) rotten.Add(points);
		}
		// Helmets are expected at 15 and 42 and then every 30 points, and rotten food at 50, 150
		// and 300.
		Assert.Equal(new[] { 15, 42, 72, 102, 132, 162, 192, 222, 252, 282 }, helmets);
		Assert.Equal(new[] { 50, 150, 300 }, rotten);
	}
}
