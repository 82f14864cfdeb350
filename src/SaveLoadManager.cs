/*
 * Persists the best score, a play count and three unlock flags, each as a small serializable class
 * in its own file under Application.persistentDataPath, written and read with BinaryFormatter.
 * Every load returns 0 or false when its file is absent, and reads go through SaveDataBinder so
 * only the five save types come back; exceptions from opening or deserializing reach the caller.
 * The score file used follows bestScoreFileName, which callers can set to a static per-character
 * name first.
 */
using UnityEngine;
using System;

using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class SaveLoadManager : MonoBehaviour 
{
	/// <summary>
	/// Static fields are initialized before any instance exists, so this starts as the main score
	/// file name.
	/// </summary>
	public string bestScoreFileName = mainKidScoreFileName;
	/// <summary>
	/// Each name starts with a slash because it is appended straight onto persistentDataPath.
	/// </summary>
	private string playerFileName = "/PlayerData.dat";
	private string unlockFatKidFileName = "/UnlockFatKidData.dat";
	private string unlockFootballKidFileName = "/UnlockFootballKidData.dat";
	private string unlockNewGirlFileName = "/UnlockNewGirlData.dat";

	public static string mainKidScoreFileName = "/ScoreData.dat";
	public static string newGirlScoreFileName = "/NewGirlScoreData.dat";
	public static string fatKidScoreFileName = "/fatKidScoreData.dat";
	public static string ballbreakerScoreFilename = "/ballbreakerScoreData.dat";


	void Awake () {
		// Sets an environment variable for the Mono runtime in Awake, so it is in place before
		// this object's Start and any later save or load on it.
		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
	}

	void Start () 
	{

	}

	public void saveScore(int bestScore)
	{
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create truncates an existing file, so each save replaces the previous value.
		FileStream dataFile = File.Create(Application.persistentDataPath + bestScoreFileName);
		
		ScoreData data = new ScoreData();
		data.bestScore = bestScore;
		
		bf.Serialize(dataFile, data);
		dataFile.Close();
	}

	public int loadScore()
	{
		if (File.Exists(Application.persistentDataPath + bestScoreFileName)) 
		{
			BinaryFormatter bf = new BinaryFormatter();
			// The binder matters only when reading; saves write known types directly.
			bf.Binder = new SaveDataBinder();
			FileStream dataFile = File.Open(Application.persistentDataPath + bestScoreFileName, FileMode.Open);
			// The cast must match this file's stored type; a file holding another of the five
			// types passes the binder but fails here with InvalidCastException.
			ScoreData savedData = (ScoreData)bf.Deserialize(dataFile);
			dataFile.Close();
			
			return savedData.bestScore; 
		}
		else 
		{
			return 0;
		}
	}

	public int loadNumTimesPlayed() {
		if (File.Exists(Application.persistentDataPath + playerFileName)) {
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveDataBinder();
			FileStream dataFile = File.Open(Application.persistentDataPath + playerFileName, FileMode.Open);
			PlayerData savedData = (PlayerData)bf.Deserialize(dataFile);
			dataFile.Close();
			
			return savedData.numTimesPlayed; 
		}
		else {
			return 0;
		}
	}

	public void saveNumTimesPlayed(int numTimesPlayed) {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream dataFile = File.Create(Application.persistentDataPath + playerFileName);
		
		PlayerData data = new PlayerData();
		data.numTimesPlayed = numTimesPlayed;
		
		bf.Serialize(dataFile, data);
		dataFile.Close();
	}


	public bool loadUnlockedFatKidData() {
		if (File.Exists(Application.persistentDataPath + unlockFatKidFileName)) {
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveDataBinder();
			FileStream dataFile = File.Open(Application.persistentDataPath + unlockFatKidFileName, FileMode.Open);
			UnlockFatKidData savedData = (UnlockFatKidData)bf.Deserialize(dataFile);
			dataFile.Close();
			
			return savedData.hasUnlockedFatKid; 
		}
		else {
			return false;
		}
	}

	public void saveUnlockedFatKidData() {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream dataFile = File.Create(Application.persistentDataPath + unlockFatKidFileName);
		
		UnlockFatKidData data = new UnlockFatKidData();
		// Always stores true; this class offers no way to write the flag back to false.
		data.hasUnlockedFatKid = true;
		
		bf.Serialize(dataFile, data);
		dataFile.Close();
	}


	public bool loadUnlockedFootballKidData() {
		if (File.Exists(Application.persistentDataPath + unlockFootballKidFileName)) {
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveDataBinder();
			FileStream dataFile = File.Open(Application.persistentDataPath + unlockFootballKidFileName, FileMode.Open);
			UnlockFootballKidData savedData = (UnlockFootballKidData)bf.Deserialize(dataFile);
			dataFile.Close();
			
			return savedData.hasUnlockedFootballKid; 
		}
		else {
			return false;
		}
	}

	public void saveUnlockedFootballKidData() {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream dataFile = File.Create(Application.persistentDataPath + unlockFootballKidFileName);
		
		UnlockFootballKidData data = new UnlockFootballKidData();
		data.hasUnlockedFootballKid = true;
		
		bf.Serialize(dataFile, data);
		dataFile.Close();
	}


	public bool loadUnlockedNewGirlData() {
		if (File.Exists(Application.persistentDataPath + unlockNewGirlFileName)) {
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveDataBinder();
			FileStream dataFile = File.Open(Application.persistentDataPath + unlockNewGirlFileName, FileMode.Open);
			UnlockNewGirlData savedData = (UnlockNewGirlData)bf.Deserialize(dataFile);
			dataFile.Close();

			return savedData.hasUnlockedNewGirl; 
		}
		else {
			return false;
		}
	}

	public void saveUnlockedNewGirlData() {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream dataFile = File.Create(Application.persistentDataPath + unlockNewGirlFileName);

		UnlockNewGirlData data = new UnlockNewGirlData();
		data.hasUnlockedNewGirl = true;

		bf.Serialize(dataFile, data);
		dataFile.Close();
	}

}


/// <summary>
/// Maps a stored type name to a type by full name alone, ignoring the assembly name, and throws
/// SerializationException for anything outside the five save classes, which aborts the Deserialize
/// call.
/// </summary>
sealed class SaveDataBinder : SerializationBinder
{
	public override Type BindToType(string assemblyName, string typeName)
	{
		if (typeName == typeof(ScoreData).FullName) return typeof(ScoreData);
		if (typeName == typeof(PlayerData).FullName) return typeof(PlayerData);
		if (typeName == typeof(UnlockFatKidData).FullName) return typeof(UnlockFatKidData);
		if (typeName == typeof(UnlockFootballKidData).FullName) return typeof(UnlockFootballKidData);
		if (typeName == typeof(UnlockNewGirlData).FullName) return typeof(UnlockNewGirlData);

		throw new SerializationException("Unexpected type in save data: " + typeName);
	}
}

/// <summary>
/// Class and field names form part of the stored format: renaming the class makes the binder reject
/// existing files, and renaming the field changes how old files map onto it.
/// </summary>
[Serializable]
class ScoreData
{
	public int bestScore;
}

[Serializable]
class PlayerData
{
	public int numTimesPlayed;
}

[Serializable]
class UnlockFatKidData
{
	public bool hasUnlockedFatKid;
}

[Serializable]
class UnlockFootballKidData
{
	public bool hasUnlockedFootballKid;
}

[Serializable]
class UnlockNewGirlData
{
	public bool hasUnlockedNewGirl;
}
