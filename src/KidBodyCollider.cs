/*
 * Forwards particle hits on the body to the parent Kid as 5 damage while it is alive.
 */
using UnityEngine;

public class KidBodyCollider : MonoBehaviour {

	private Kid kid;
	void Start () {
		kid = transform.parent.GetComponent<Kid>();
	}

	void OnParticleCollision () {
		if(!kid.isDead)
		{
			kid.takeHit (5);
		}
	}
}
