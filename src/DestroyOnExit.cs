/*
 * Animator state behaviour that destroys the animated object when its state exits.
 */
using UnityEngine;

public class DestroyOnExit : StateMachineBehaviour {
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		Destroy (animator.gameObject);
	}
}
