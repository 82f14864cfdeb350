// The example host: it does the engine's part for the game's scripts. It registers the scenes,
// starts the loader scene, then reads the player's input as commands, one a line, until the end
// of standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Reads command-line options that set the data path, platform and screen size, registers the
/// scenes, loads the Loader scene and runs one frame, then reads standard input line by line until
/// it ends. Each line that is not blank or a # comment is split into words and passed to Run. A
/// non-null reason from Run, or a format, index or argument exception, is printed as "cannot
/// &lt;line&gt;: &lt;reason&gt;", and the loop goes on to the next line. Run handles input commands
/// (wait, down, up, key) without an object, and object commands (press, send, buy, show) on the
/// object that Find picks by name. Describe and value turn an object into text for "show".
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Each option reads its value from the following argument, and --screen reads width then
		// height. Any other argument is skipped.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data") Application.persistentDataPath = args[++i];
			else if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[++i]);
			else if (args[i] == "--screen") Screen.SetResolution(int.Parse(args[++i]), int.Parse(args[++i]), false);
		}
		// The scenes are registered before LoadScene asks for "Loader" by name.
		Scenes.Register();
		Engine.LoadScene("Loader");
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries lets a run of spaces count as one separator. A line with only
			// spaces gives no words and is skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			try
			{
				string why = Run(words);
				if (why != null) Console.WriteLine("cannot " + line.Trim() + ": " + why);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				// Only these three exception types are reported, and any other ends the loop. For
				// example, "wait abc" fails in float.Parse, a bare "wait" fails on words[1], and
				// an unknown key name fails in Enum.Parse.
				Console.WriteLine("cannot " + line.Trim() + ": " + e.Message);
			}
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way whatever the machine's locale.
	/// </summary>
	static float number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>The GameObject of that name: the first active one, else the first.</summary>
	public static GameObject Find(string name)
	{
		// An inactive match is returned only when no active one exists, and null when nothing has
		// that exact name.
		var named = Engine.Objects.Where(go => go.name == name).ToList();
		return named.FirstOrDefault(go => go.activeInHierarchy) ?? named.FirstOrDefault();
	}

	/// <summary>Does one command; says why when it cannot.</summary>
	public static string Run(string[] words)
	{
		// For show, every word after the command is joined, so "show Main Camera" looks up "Main
		// Camera". Every other command takes only its second word, or "" when it has none.
		string name = words[0] == "show" ? string.Join(" ", words.Skip(1)) : words.Length > 1 ? words[1] : "";
		// For wait, down and key, the second word is a number or key name, not an object, so no
		// lookup is made. For up, the result of the lookup is never used.
		GameObject target = name != "" && words[0] != "wait" && words[0] != "down" && words[0] != "key" ? Find(name) : null;
		switch (words[0])
		{
			case "wait":
				Engine.Run(number(words[1]));
				return null;
			case "down":
				// x and y come from the second and third words, and z is 0.
				Input.SetMouse(true, new Vector3(number(words[1]), number(words[2])));
				return null;
			case "up":
				// Releasing the button keeps the last position set by down.
				Input.SetMouse(false, Input.mousePosition);
				return null;
			case "key":
				// The key is held for Engine.Run with the optional third word, or for one
				// Engine.Frame, and then released, so scripts see both the press and the release.
				KeyCode key = Enum.Parse<KeyCode>(words[1]);
				Input.SetKey(key, true);
				if (words.Length > 2) Engine.Run(number(words[2]));
				else Engine.Frame();
				Input.SetKey(key, false);
				return null;
		}
		// Unknown commands also reach this check. "jump foo" reports a missing object if foo does
		// not exist, and "unknown command" only once foo is found.
		if (target == null) return name != "" ? "no object named " + name : "a name is missing";
		Engine.StartPending();
		switch (words[0])
		{
			case "press":
				// The Animator and AudioSource are each used only if present. Then every word
				// after the name is sent as a message in order, or playBleep and then depress when
				// there are none.
				target.GetComponent<Animator>()?.SetTrigger("Press");
				target.GetComponent<AudioSource>()?.Play();
				foreach (string e in words.Length > 2 ? words.Skip(2) : new[] { "playBleep", "depress" }) target.SendMessage(e);
				return null;
			case "send":
				if (words.Length < 3) return "a message is missing";
				// The fourth word, if any, becomes the argument, and any later words are ignored.
				object arg = words.Length > 3 ? argument(words[2], words[3]) : null;
				Collider other = arg is Collision contact ? contact.collider : arg as Collider;
				// When the argument stands for a collider, whether given directly or through a
				// Collision, a pair that physics ignores gets no message.
				if (other != null && Physics.GetIgnoreCollision(target.GetComponent<Collider>(), other)) return "their colliders ignore each other";
				target.SendMessage(words[2], arg);
				return null;
			case "buy":
				Store.Purchase(target);
				return null;
			case "show":
				Console.WriteLine(Describe(target));
				return null;
		}
		return "unknown command";
	}

	/// <summary>What a message is sent with: the other object's collider for a contact, the object for a particle hit, else a number, True/False or the word.</summary>
	static object argument(string message, string word)
	{
		GameObject other = Find(word);
		// A word that names an object is never read as a literal. Otherwise it is tried as a
		// float, then as a bool (either case), and is kept as the word itself.
		if (other == null) return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : bool.TryParse(word, out bool b) ? b : word;
		// OnCollision… messages get a Collision built on the other object's collider, OnTrigger…
		// messages get the collider itself, and any other message gets the GameObject.
		if (message.StartsWith("OnCollision")) return new Collision(other.GetComponent<Collider>());
		if (message.StartsWith("OnTrigger")) return other.GetComponent<Collider>();
		return other;
	}

	/// <summary>
	/// The first line holds name, active state, world position and rotation, plus velocity,
	/// animator state and sound for only the components that exist. Each component with public
	/// instance fields, or a disabled Behaviour, adds an indented line of name=value pairs.
	/// </summary>
	public static string Describe(GameObject go)
	{
		var rb = go.GetComponent<Rigidbody>();
		var animator = go.GetComponent<Animator>();
		var audio = go.GetComponent<AudioSource>();
		string text = go.name + " active=" + go.activeInHierarchy + " position=" + go.transform.position + " rotation=" + go.transform.rotation
			+ (rb != null ? " velocity=" + rb.velocity : "")
			+ (animator != null ? " state=" + animator.currentState : "")
			+ (audio != null ? " sound=" + (audio.lastPlayed != null ? audio.lastPlayed.name : "none") + " playing=" + audio.isPlaying : "");
		foreach (Component c in go.GetComponents<Component>())
		{
			FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
			string switchedOff = c is Behaviour b && !b.enabled ? " enabled=False" : "";
			if (fields.Length > 0 || switchedOff != "") text += "\n  " + c.GetType().Name + ":" + switchedOff + string.Concat(fields.Select(f => " " + f.Name + "=" + value(f.GetValue(c))));
		}
		return text;
	}

	static string value(object v)
	{
		// A destroyed or missing Unity object tests false and prints "null", and one with an empty
		// name prints its type name.
		if (v is UnityEngine.Object o) return !o ? "null" : o.name != "" ? o.name : o.GetType().Name;
		// Arrays are also ICollection, so this check must come before the next one. new[]{1,2}
		// prints "[1,2]", while a list of three prints "(3)".
		if (v is Array a) return "[" + string.Join(",", a.Cast<object>().Select(value)) + "]";
		if (v is System.Collections.ICollection list) return "(" + list.Count + ")";
		// The invariant culture prints floats with a dot.
		return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
