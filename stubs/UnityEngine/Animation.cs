// Stand-in for the Unity engine, not the engine itself: an Animator that moves between named
// states on triggers, as the controller that the scene gives it says, keeps its bool parameters
// and tells its StateMachineBehaviours when states are entered, updated and left. No clips play.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>The states a scene gives an Animator: the state it starts in, the state each trigger leads to, and the behaviours of each state.</summary>
	public class RuntimeAnimatorController : Object
	{
		internal readonly string defaultState;
		internal readonly Dictionary<string, string> triggers = new Dictionary<string, string>();
		internal readonly Dictionary<string, List<StateMachineBehaviour>> behaviours = new Dictionary<string, List<StateMachineBehaviour>>();

		/// <summary>Transitions are written "Trigger>State".</summary>
		public RuntimeAnimatorController(string defaultState, params string[] transitions)
		{
			this.defaultState = defaultState;
			foreach (string t in transitions)
			{
				string[] parts = t.Split('>');
				triggers[parts[0]] = parts[1];
			}
		}

		public RuntimeAnimatorController On(string state, StateMachineBehaviour behaviour)
		{
			if (!behaviours.TryGetValue(state, out var list)) behaviours[state] = list = new List<StateMachineBehaviour>();
			list.Add(behaviour);
			return this;
		}

		internal IEnumerable<StateMachineBehaviour> of(string state)
		{
			return state != null && behaviours.TryGetValue(state, out var list) ? list : Enumerable.Empty<StateMachineBehaviour>();
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		string state;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		internal override void afterClone() { bools = new Dictionary<string, bool>(bools); state = null; }

		/// <summary>The current state's name, or null before the Animator first runs.</summary>
		public string currentState { get { return state; } }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

		/// <summary>Moves to the state the controller names for the trigger; an unnamed trigger, or an Animator that is not running, leaves the state.</summary>
		public void SetTrigger(string name)
		{
			if (runtimeAnimatorController == null || !isActiveAndEnabled) return;
			if (!runtimeAnimatorController.triggers.TryGetValue(name, out string target)) return;
			string from = state;
			foreach (var b in runtimeAnimatorController.of(from).ToList()) Engine.guard(b, "OnStateExit", () => b.OnStateExit(this, new AnimatorStateInfo(from), 0));
			enter(target);
		}

		void enter(string target)
		{
			state = target;
			foreach (var b in runtimeAnimatorController.of(target).ToList()) Engine.guard(b, "OnStateEnter", () => b.OnStateEnter(this, new AnimatorStateInfo(target), 0));
		}

		void OnEnable()
		{
			if (state == null && runtimeAnimatorController != null) enter(runtimeAnimatorController.defaultState);
		}

		void OnDisable() { state = null; }

		internal void updateState()
		{
			if (runtimeAnimatorController == null) return;
			string now = state;
			foreach (var b in runtimeAnimatorController.of(now).ToList()) Engine.guard(b, "OnStateUpdate", () => b.OnStateUpdate(this, new AnimatorStateInfo(now), 0));
		}
	}
}
