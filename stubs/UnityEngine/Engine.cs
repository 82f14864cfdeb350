// Stand-in for the Unity engine, not the engine itself: the player loop (life-cycle messages,
// frames, fixed steps, Invoke, coroutines, deferred Destroy, scene loading, Instantiate) and the
// few host-side calls that the example host and the tests use to do the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Pending
		{
			internal readonly MonoBehaviour owner;
			internal readonly string method;
			internal readonly float at;
			internal Pending(MonoBehaviour owner, string method, float at) { this.owner = owner; this.method = method; this.at = at; }
		}

		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingScene;
		static int building, cloning;
		static float fixedTimeOwed;

		/// <summary>Exceptions thrown by scripts; each kind is logged once and the frame goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>Every GameObject of the current scene, in creation order (a destroyed one leaves the list).</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects.ToList(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Replaces the scene's objects with those that the scene's builder makes, then wakes them.</summary>
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("No scene named " + name);
			foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) destroyNow(go);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			Time.levelLoadTime = Time.time;
			building++;
			try { build(); }
			finally { building--; }
			wake(objects.ToList());
		}

		/// <summary>Takes a GameObject and its children out of the scene, as a prefab asset to Instantiate.</summary>
		public static GameObject Asset(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				objects.Remove(t.gameObject);
				t.gameObject.inScene = false;
			}
			return go;
		}

		/// <summary>Runs one frame of FrameTime: fixed steps, Start, Update, Invoke, coroutines, animators, audio, then deferred work.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			// Every frame lasts exactly FrameTime times timeScale, unlike Unity, where deltaTime
			// is the measured time of the last frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.beginFrame();
			StartPending();
			fixedTimeOwed += Time.deltaTime;
			while (fixedTimeOwed >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedTimeOwed -= Time.fixedDeltaTime;
				float frameDelta = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				broadcast("FixedUpdate");
				Physics.step();
				Time.deltaTime = frameDelta;
			}
			StartPending();
			// No LateUpdate is ever broadcast, unlike Unity's player loop, which calls it after
			// Update and coroutines.
			broadcast("Update");
			foreach (Pending p in invokes.Where(p => Time.time >= p.at).ToList())
			{
				invokes.Remove(p);
				if (p.owner) call(p.owner, p.method, null, false);
			}
			foreach (Coroutine co in coroutines.ToList())
			{
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else if (co.steppedFrame != Time.frameCount && Time.time >= co.wakeAt) co.step();
			}
			coroutines.RemoveAll(co => co.done);
			foreach (Behaviour b in liveBehaviours().Where(b => b is Animator || b is AudioSource).ToList())
			{
				if (b is Animator a) a.updateState();
				else ((AudioSource)b).advance(Time.deltaTime);
			}
			foreach (Object o in toDestroy.ToList()) destroyNow(o);
			toDestroy.Clear();
			Input.endFrame();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		/// <summary>Runs the game for the given seconds of real frames (60 a second).</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Starts over: no scene, time zero, input released, services and prefs forgotten.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			Errors.Clear();
			pendingScene = null;
			fixedTimeOwed = 0;
			Time.reset();
			Input.reset();
			Physics.reset();
			PlayerPrefs.reset();
			Application.reset();
			Social.Active = new SocialPlatforms.Local();
			AudioListener.volume = 1f;
		}

		internal static void requestScene(string name) { pendingScene = name; }

		internal static void register(GameObject go)
		{
			go.inScene = cloning == 0;
			if (go.inScene) objects.Add(go);
		}

		static IEnumerable<Behaviour> liveBehaviours()
		{
			foreach (GameObject go in objects.ToList())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToList())
					if (c is Behaviour b && !b.destroyed && b.enabled && go.activeInHierarchy) yield return b;
			}
		}

		/// <summary>Start for the behaviours that came alive since the last frame, as the engine does before their first contact or Update.</summary>
		public static void StartPending()
		{
			foreach (Behaviour b in liveBehaviours())
				if (b is MonoBehaviour && b.awoken && !b.started)
				{
					b.started = true;
					// With startCoroutine false, a Start that returns IEnumerator never runs its
					// body here, unlike Unity, which runs such a Start as a coroutine.
					call(b, "Start", null, false);
				}
		}

		static void broadcast(string message)
		{
			foreach (Behaviour b in liveBehaviours())
				if (b.started) call(b, message, null, false);
		}

		/// <summary>Awake (once) and OnEnable for the behaviours that came alive; with reenable, OnEnable for the others too.</summary>
		static void wake(List<GameObject> gos, bool reenable = false)
		{
			foreach (GameObject go in gos)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToList())
				{
					if (!(c is Behaviour b) || b.destroyed || (b.awoken && !reenable)) continue;
					if (!b.awoken)
					{
						b.awoken = true;
						call(b, "Awake", null, false);
					}
					if (b.enabled && go.activeInHierarchy) call(b, "OnEnable", null, false);
				}
			}
		}

		internal static void componentAdded(Component c)
		{
			if (building == 0 && cloning == 0 && c.gameObject.activeInHierarchy) wake(new List<GameObject> { c.gameObject });
		}

		internal static void activationChanged(GameObject go, bool nowActive)
		{
			if (building > 0 || cloning > 0 || !go.inScene) return;
			var subtree = new List<GameObject>();
			collectActive(go, subtree);
			if (nowActive) wake(subtree, true);
			else
				foreach (GameObject g in subtree)
					foreach (Component c in g.components.ToList())
						if (c is Behaviour b && b.awoken && b.enabled && !b.destroyed) call(b, "OnDisable", null, false);
		}

		static void collectActive(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf && !child.destroyed) collectActive(child.gameObject, into);
		}

		/// <summary>Calls the named message on the component's class or its bases, any access, with or without its parameter.</summary>
		internal static bool call(Component c, string name, object arg, bool startCoroutine)
		{
			MethodInfo m = find(c.GetType(), name);
			if (m == null) return false;
			object result = null;
			ParameterInfo[] ps = m.GetParameters();
			guard(c, name, () => result = m.Invoke(c, ps.Length == 0 ? null : new[] { arg }));
			if (startCoroutine && result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
			return true;
		}

		static MethodInfo find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				if (found != null) break;
			}
			methods[(type, name)] = found;
			return found;
		}

		internal static bool guard(Object owner, string what, Action action)
		{
			try
			{
				action();
				return true;
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				string said = inner.GetType().Name + " in " + owner.GetType().Name + "." + what + ": " + inner.Message;
				// Unity logs every exception; here a repeat of the same type and message is
				// printed only once, though each is still added to Errors.
				if (!Errors.Any(x => x.Message == inner.Message && x.GetType() == inner.GetType())) Console.Error.WriteLine(said);
				Errors.Add(inner);
				return false;
			}
		}

		internal static void destroyLater(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }

		static void destroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				bool active = go.activeInHierarchy;
				foreach (Transform child in go.transform.children.ToList()) destroyNow(child.gameObject);
				foreach (Component c in go.components.ToList()) disableAndMark(c, active);
				go.destroyed = true;
				go.transform.parentTransform?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				disableAndMark(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void disableAndMark(Component c, bool active)
		{
			if (c.destroyed) return;
			// No OnDestroy message is sent on destruction, unlike Unity, which calls OnDestroy
			// after OnDisable.
			if (active && c is Behaviour b && b.awoken && b.enabled) call(b, "OnDisable", null, false);
			c.destroyed = true;
		}

		/// <summary>Deep-copies a GameObject with its children and components; references inside the original point at the copies.</summary>
		internal static GameObject clone(GameObject original)
		{
			original.checkAlive();
			var map = new Dictionary<Object, Object>();
			GameObject copy;
			cloning++;
			try { copy = copyTree(original, null, map); }
			finally { cloning--; }
			foreach (Object o in map.Values) remap(o, map);
			copy.name = original.name + "(Clone)";
			var all = copy.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
			foreach (GameObject g in all)
			{
				g.inScene = true;
				objects.Add(g);
			}
			if (building == 0) wake(all);
			return copy;
		}

		static GameObject copyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copy.components.Clear();
			map[original] = copy;
			foreach (Component c in original.components.Where(c => !c.destroyed))
			{
				var cc = (Component)c.MemberwiseCloneOf();
				cc.gameObject = copy;
				if (cc is Behaviour b) b.awoken = b.started = false;
				cc.afterClone();
				copy.components.Add(cc);
				map[c] = cc;
				if (c is Transform t) copy.transform = (Transform)cc;
			}
			if (!original.activeSelf) copy.SetActive(false);
			copy.transform.parentTransform = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in original.transform.children.Where(t => !t.destroyed).ToList()) copyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void remap(Object o, Dictionary<Object, Object> map)
		{
			for (Type t = o.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(o);
					if (v is Object ov && map.TryGetValue(ov, out Object mapped)) f.SetValue(o, mapped);
					else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
					{
						var copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						f.SetValue(o, copy);
					}
				}
			}
		}

		static object MemberwiseCloneOf(this Object o)
		{
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
		}
	}
}
