/*
 * Animator state behaviour that stops the AudioSource on the animated object when the state it is
 * attached to is left.
 */
using UnityEngine;

public class StopAudioOnExit : StateMachineBehaviour {
  public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
    animator.GetComponent<AudioSource>().Stop();
  }
}
