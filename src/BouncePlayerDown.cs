/*
 * While the player stays inside the trigger, its vertical speed is forced to -1, x is kept and z
 * is zeroed.
 */
using UnityEngine;

public class BouncePlayerDown : MonoBehaviour {

	void OnTriggerStay(Collider c){
		if (c.tag == "Player") {
			c.GetComponent<Rigidbody> ().velocity = new Vector3(c.GetComponent<Rigidbody>().velocity.x, -1.0f);
		}
	}
}
