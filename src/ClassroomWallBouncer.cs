/*
 * Pushes a touching player left with a force of 100 on first contact and on each physics step of
 * contact.
 */
using UnityEngine;

public class ClassroomWallBouncer : MonoBehaviour {

	void OnCollisionStay(Collision c){
		if (c.collider.tag == "Player") {
			c.rigidbody.AddForce (new Vector3(-100, 0));
		}
	}

	void OnCollisionEnter(Collision c){
		if (c.collider.tag == "Player") {
			c.rigidbody.AddForce (new Vector3(-100, 0));
		}
	}
}
