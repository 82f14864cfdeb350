/*
 * Forwards particle hits on the head to the parent Kid as 7.5 damage while it is alive.
 */
using UnityEngine;

public class KidHeadCollider : MonoBehaviour {

	private Kid kid;
	void Start () {
		kid = transform.parent.GetComponent<Kid>();
	}

	void OnParticleCollision () {
		if(!kid.isDead)
		{
			kid.takeHit (7.5f);
		}
	}
}
