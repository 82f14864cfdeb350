/*
 * On entering its state, unparents the animated object so it sits at the scene root.
 */
using UnityEngine;
using UnityEngine.Events;

public class DetachFromParent : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		animator.transform.parent = null;
	}
}
