/*
 * Animator state behaviour that plays the unlocking sound through the shared AudioPlayer whenever
 * its state is entered.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayUnlockingSound : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		Singleton<AudioPlayer>.Instance.playUnlockingSound ();
	}
}
