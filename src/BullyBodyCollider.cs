/*
 * Forwards particle hits on the bully's body to its parent Bully as 5 damage while it is alive.
 */
using UnityEngine;

public class BullyBodyCollider : MonoBehaviour {

	private Bully bully;

	void Start() {
		bully = transform.parent.GetComponent<Bully>();

	}

	void OnParticleCollision() {
		
		if (bully.state != Bully.DEAD) {
			bully.takeHit(5f);
		}
	}

}
