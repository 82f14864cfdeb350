/*
 * Keeps the Image opaque for two thirds of each 2π/freq period (0.63 s at freq 10) and fades only
 * while cos is below −0.5, where alpha stays under 0.25.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; 

public class FlickerWithScore : StateMachineBehaviour {

	public float lowAlpha;
	public float freq = 10;

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		Color col = animator.GetComponent<Image> ().color;

		if (Mathf.Cos (freq * Time.time) > -0.5f) {
			col.a = 1;
		} else {
			col.a = (Mathf.Cos (freq * Time.time)+1)/2;
		}

		animator.GetComponent<Image> ().color = col;
	}

}
