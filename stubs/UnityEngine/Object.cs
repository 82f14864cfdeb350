// Stand-in for the Unity engine, not the engine itself: objects, components and the transform
// hierarchy, with only the members the game's scripts, the example host and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Objects, components and transforms keep their state in plain fields and lists. Creation,
	/// destruction, messages, timers and coroutines are handed to the Engine, whose object registry
	/// is what the finds and raycasts search. A destroyed object compares equal to null, and
	/// reading or adding components through it throws MissingReferenceException.
	/// </summary>
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			if (aGone || bGone) return aGone && bGone;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { if (obj) Engine.destroyLater(obj); }

		/// <summary>
		/// Only a GameObject can be copied here: passing a component fails the cast with
		/// InvalidCastException, unlike Unity, which copies the component's object and returns the
		/// copied component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)Engine.clone((GameObject)(Object)original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Engine.clone((GameObject)(Object)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}

		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array, unlike
		/// Unity, which returns the active game objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components).OfType<T>().Where(c => c).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.register(this);
			foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : inScene); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.activationChanged(this, !was);
		}

		internal void checkAlive()
		{
			if (destroyed) throw new MissingReferenceException("The object " + name + " has been destroyed but it is still being accessed.");
		}

		public T GetComponent<T>()
		{
			checkAlive();
			foreach (Component c in components) if (!c.destroyed && c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			checkAlive();
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			checkAlive();
			var found = new List<T>();
			collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (go.destroyed || (!includeInactive && !go.activeSelf)) return;
			found.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
			foreach (Transform child in go.transform.children.ToList()) collect(child.gameObject, found, includeInactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			checkAlive();
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.componentAdded(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList())
				if (!c.destroyed) Engine.call(c, methodName, value, true);
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string t)
		{
			return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == t);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		/// <summary>Copies what a memberwise clone would share; Instantiate calls it on each copy.</summary>
		internal virtual void afterClone() { }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (awoken && !destroyed && gameObject.activeInHierarchy) Engine.call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}

		public bool isActiveAndEnabled { get { return enabledFlag && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending(this, methodName, Time.time + time)); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			Engine.coroutines.Add(co);
			co.step();
			return co;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal override void afterClone() { children = new List<Transform>(); }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		/// <summary>
		/// World position and rotation are kept but world scale is not, unlike Unity, which also
		/// adjusts localScale when worldPositionStays is true.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale { get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 d = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
		}

		public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }

		/// <summary>
		/// Matches only a direct child's name, unlike Unity, which also follows paths separated by
		/// slashes.
		/// </summary>
		public Transform Find(string childName)
		{
			return children.FirstOrDefault(c => !c.destroyed && c.name == childName);
		}

		public IEnumerator GetEnumerator() { return children.Where(c => !c.destroyed).ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);

		/// <summary>The position within the canvas, in screen pixels: the local x and y.</summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal float wakeAt;
		internal int steppedFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void step()
		{
			steppedFrame = Time.frameCount;
			if (!Engine.guard(owner, "coroutine", () => done = !routine.MoveNext())) done = true;
			if (!done) wakeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
