/*
 * On entering its animator state, plays the respawn sound and then playYeahhh from the shared
 * AudioPlayer.
 */
using UnityEngine;

public class PlayRespawnSound : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		Singleton<AudioPlayer>.Instance.playRespawnSound ();
		Singleton<AudioPlayer>.Instance.playYeahhh ();
    }
}
