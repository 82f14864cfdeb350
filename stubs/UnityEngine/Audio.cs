// Stand-in for the Unity engine, not the engine itself: audio clips with a length and no sound,
// sources whose time runs with game time and that remember what they played, and Resources,
// which reads the clips from the files under the project's Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>A blank clip of the given length, as the engine's AudioClip.Create makes one.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}

		/// <summary>Reads a WAV file's length from its byte rate and the size of its data chunk.</summary>
		internal static AudioClip fromWav(string path)
		{
			byte[] bytes = File.ReadAllBytes(path);
			int byteRate = BitConverter.ToInt32(bytes, 28);
			int at = 12, dataSize = 0;
			while (at + 8 <= bytes.Length)
			{
				int size = BitConverter.ToInt32(bytes, at + 4);
				if (System.Text.Encoding.ASCII.GetString(bytes, at, 4) == "data") { dataSize = size; break; }
				at += 8 + size;
			}
			return new AudioClip { name = Path.GetFileNameWithoutExtension(path), length = (float)dataSize / byteRate };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake;
		public float time;
		public bool isPlaying { get; private set; }
		/// <summary>Every clip this source was told to play, by Play or PlayOneShot, oldest first.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		internal override void afterClone() { played = new List<AudioClip>(); }

		/// <summary>A source set to play on awake starts its clip each time it comes alive.</summary>
		void OnEnable() { if (playOnAwake) Play(); }

		public AudioClip lastPlayed { get { return played.LastOrDefault(); } }

		/// <summary>Starts the clip, or goes on from where Pause held it.</summary>
		public void Play()
		{
			if (clip == null) return;
			if (!paused) time = 0f;
			paused = false;
			isPlaying = true;
			played.Add(clip);
		}

		bool paused;

		public void Pause()
		{
			if (!isPlaying) return;
			isPlaying = false;
			paused = true;
		}

		public void Stop()
		{
			isPlaying = paused = false;
			time = 0f;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { if (oneShot != null) played.Add(oneShot); }

		internal void advance(float dt)
		{
			if (!isPlaying) return;
			time += dt;
			if (time < clip.length) return;
			if (loop) time = 0f;
			else Stop();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Resources
	{
		/// <summary>The project's Resources folder; the build copies it beside the program.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(root, path);
			if (typeof(T) != typeof(AudioClip) || !Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir, "*.wav").OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => (T)(Object)AudioClip.fromWav(f)).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			Debug.Log("Resources.UnloadUnusedAssets");
			return new AsyncOperation();
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
	}
}
