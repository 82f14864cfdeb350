/*
 * Animator state behaviour that plays the banner unlock sound each time its state is entered.
 */
using UnityEngine;

public class PlayBannerUnlockSound : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		Singleton<AudioPlayer>.Instance.playBannerUnlockSound ();
	}
}
