// Drives the game as the example host does: a fresh engine, data folder and PlayerPrefs for each
// test, the loader scene loading Level1, then the host's own commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	/// <summary>Starts the game in a new data folder; prepare, when given, writes saved data or prefs first.</summary>
	public Game(Action<Game> prepare = null, RuntimePlatform platform = RuntimePlatform.Android)
	{
		Engine.Reset();
		UnityEngine.Random.InitState(1);
		Screen.SetResolution(1080, 1920, false);
		Application.persistentDataPath = Data;
		Application.platform = platform;
		SyncIAP.hasUnlockedFatKid = SyncIAP.hasUnlockedFootballKid = SyncIAP.hasUnlockedNewGirl = SyncIAP.hasPurchasedNoAds = false;
		prepare?.Invoke(this);
		Scenes.Register();
		Engine.LoadScene("Loader");
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>Runs lines of the example's commands.</summary>
	public Game Do(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Null(Program.Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
		return this;
	}

	public GameObject Find(string name) { return Program.Find(name); }
	public T Get<T>(string name) { return Find(name).GetComponent<T>(); }
	public Hero Hero { get { return GameObject.FindWithTag("Player").GetComponent<Hero>(); } }

	/// <summary>Taps the middle of the screen and lets the run begin.</summary>
	public Game Start() { return Do("down 540 960", "wait 0.1", "up", "wait 0.1"); }

	public void Dispose()
	{
		if (Directory.Exists(Data)) Directory.Delete(Data, true);
	}
}
