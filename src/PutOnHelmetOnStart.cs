/*
 * Puts the helmet on the Hero on this object at Start, then removes this component.
 */
using UnityEngine;

public class PutOnHelmetOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Hero>().isWearingHolyHelmet = true;
		GetComponent<Hero>().putOnHelmet(3, false);

		Destroy(this);
	}
	
}
