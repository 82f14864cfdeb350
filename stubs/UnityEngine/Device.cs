// Stand-in for the Unity engine, not the engine itself: time, input and screen that the host sets,
// the orthographic camera, the device (data folder, platform, URLs, screenshots, PlayerPrefs kept
// in a plain file), sprites and renderers with no drawing, legacy particles with no particles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }

		internal static void reset()
		{
			time = deltaTime = levelLoadTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	/// <summary>
	/// The members' numbers differ from Unity's (there Space is 32 and A is 97), so int casts of
	/// KeyCode name other keys here.
	/// </summary>
	public enum KeyCode
	{
		None, Tab, Return, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	/// <summary>The player's input, which the host sets: the mouse button, the pointer in screen pixels and the keys held.</summary>
	public static class Input
	{
		static bool held, wasHeld, pressed, pressedThisFrame;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>(), keysPressed = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; private set; }

		public static void SetMouse(bool down, Vector3 position)
		{
			mousePosition = position;
			if (down && !held) pressed = true;
			held = down;
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) { keys.Add(key); keysPressed.Add(key); }
			else keys.Remove(key);
		}

		/// <summary>
		/// Only button 0 is tracked: buttons 1 and 2 always read false here, while Unity reports
		/// the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressedThisFrame; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysPressed.Contains(key) && !keysBefore.Contains(key); }

		internal static void beginFrame() { pressedThisFrame = pressed && !wasHeld; }

		internal static void endFrame()
		{
			pressed = false;
			wasHeld = held;
			keysBefore.Clear();
			keysBefore.UnionWith(keys);
			keysPressed.Clear();
		}

		internal static void reset()
		{
			held = wasHeld = pressed = pressedThisFrame = false;
			keys.Clear();
			keysBefore.Clear();
			keysPressed.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1080;
		public static int height { get; private set; } = 1920;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get { return Engine.objects.Where(go => go.activeInHierarchy && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>
		/// Camera rotation, scale and viewport rect are ignored and the camera is always
		/// orthographic, unlike Unity's full projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 at = transform.position;
			return new Vector3(at.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				at.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, at.z + p.z);
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate;
		/// <summary>Every URL that OpenURL was given, oldest first.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		/// <summary>The folder the host chooses; it is made when missing.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			// Unity's persistentDataPath is read-only; this setter lets the host choose the
			// folder.
			set { dataPath = value; }
		}

		/// <summary>
		/// Nothing is opened, unlike Unity, which hands the URL to the system; here it is only
		/// printed and recorded.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			openedURLs.Add(url);
		}

		/// <summary>Writes a blank PNG of the screen's size.</summary>
		public static void CaptureScreenshot(string filename)
		{
			int w = Screen.width, h = Screen.height;
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				var row = new byte[1 + w * 3];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new byte[13];
			bigEndian(header, 0, w);
			bigEndian(header, 4, h);
			header[8] = 8;
			header[9] = 2;
			chunk(png, "IHDR", header);
			chunk(png, "IDAT", raw.ToArray());
			chunk(png, "IEND", new byte[0]);
			File.WriteAllBytes(filename, png.ToArray());
		}

		static void bigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[12 + data.Length];
			bigEndian(b, 0, data.Length);
			System.Text.Encoding.ASCII.GetBytes(type, 0, 4, b, 4);
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
			}
			bigEndian(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}

		internal static void reset()
		{
			platform = RuntimePlatform.Android;
			openedURLs.Clear();
		}
	}

	/// <summary>Int preferences, kept as "key=value" lines in a plain file in the data folder, so a new start reads them.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> all
		{
			get
			{
				if (values == null || loadedFrom != file)
				{
					loadedFrom = file;
					values = File.Exists(file)
						? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture))
						: new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return all.TryGetValue(key, out int v) ? v : defaultValue; }

		/// <summary>
		/// Each SetInt writes the whole file at once, unlike Unity, which writes prefs to disk on
		/// PlayerPrefs.Save or on quitting.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			all[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}

		internal static void reset() { values = null; }
	}

	public class Texture2D : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	/// <summary>Reads a file:// URL at once.</summary>
	public class WWW
	{
		readonly byte[] bytes;
		public WWW(string url) { bytes = File.ReadAllBytes(new Uri(url).LocalPath); }
		public bool isDone { get { return true; } }

		/// <summary>Takes the PNG's width and height from its header.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			// No pixels are decoded and only PNG is read, unlike Unity, which also loads JPG data
			// into the texture.
			texture.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			texture.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleRenderer : Renderer { }

	/// <summary>The legacy emitter: it emits nothing here, and the host delivers what its particles hit.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter
	{
		public Vector3 localVelocity;
		public float minEmission, maxEmission, emitterVelocityScale;
	}
}
