// Stand-in for the Unity engine, not the engine itself: UI graphics with no drawing, the scene
// manager, the sign-in and leaderboard service (Social, which keeps what it is given and prints
// it) and the app store (which answers every purchase unpaid).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class RectTransformUtility
	{
		/// <summary>Whether the screen point falls in the rect, centred on the RectTransform's position in screen pixels.</summary>
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Vector3 c = rect.position;
			Vector2 half = rect.sizeDelta / 2;
			return Math.Abs(screenPoint.x - c.x) <= half.x && Math.Abs(screenPoint.y - c.y) <= half.y;
		}
	}

	public static class Social
	{
		public static SocialPlatforms.Local Active = new SocialPlatforms.Local();
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>The sign-in service's stand-in: it keeps the best score of each leaderboard and the achievements' progress, and answers success.</summary>
	public class Local
	{
		public readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!bestScores.TryGetValue(board, out long best) || score > best) bestScores[board] = score;
			callback?.Invoke(true);
		}

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			achievements[id] = Math.Max(progress, achievements.TryGetValue(id, out double was) ? was : 0);
			callback?.Invoke(true);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboard:" + string.Concat(bestScores.Select(p => " " + p.Key + "=" + p.Value)));
			Console.WriteLine("Achievements:" + string.Concat(achievements.OrderBy(p => p.Key).Select(p => " " + p.Key + "=" + p.Value)));
		}
	}
}

namespace UnityEngine.Purchasing
{
	/// <summary>The app store's stand-in: every purchase comes back unpaid, so the button gets purchaseFailed.</summary>
	public static class Store
	{
		public static void Purchase(GameObject button)
		{
			Console.WriteLine("Store: " + button.name + " not paid");
			button.SendMessage("purchaseFailed");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadScene(string sceneName) { Engine.requestScene(sceneName); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
	public class EventTrigger : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class GraphicRaycaster : Behaviour { }
}
