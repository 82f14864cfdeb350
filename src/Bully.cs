/*
 * An enemy whose health is worn down by particle hits reported through its body and head helper
 * colliders. When health drops below zero it dies once: it plays a tag-specific hit sound, removes
 * both colliders, shows its Plus1 object, triggers the vomit animation and switches state to DEAD.
 * Hits are ignored while the hero is dead.
 */
using UnityEngine;

public class Bully : MonoBehaviour {

	private Hero hero;

	public GameObject Plus1;
	public BoxCollider bodyCollider;
	public SphereCollider headCollider;

	public int state;
	public const int IDLE = 0, PUNCH = 1, DEAD = 2, LAUGHING = 3;

	/// <summary>
	/// At 7.5 per head hit this takes 178 hits (1333 − 1335 = −2), at 5 per body hit 267.
	/// </summary>
	public float health = 1333f;

	void Start() {

		if (GameObject.FindWithTag("Player").GetComponent<Hero>().isHeroDead()) {
			Destroy(gameObject);
		}

		hero = GameObject.FindWithTag("Player").GetComponent<Hero>();
	}

	public void takeHit(float multiplier) {

		if (hero.isHeroDead()) {
			return;
		}

		health -= multiplier;

		if (health < 0 && state != DEAD) {
			killMe();
		}
	}


	private void killMe() {

		if (tag == "Bully1") {
			Singleton<AudioPlayer>.Instance.playBully1Hit();
		} else if (tag == "Bully2") {
			Singleton<AudioPlayer>.Instance.playBully2Hit();
		} 

		Destroy(bodyCollider);
		Destroy(headCollider);

		Plus1.SetActive(true);

		GetComponent<Animator>().SetTrigger("VomitOn");

		state = DEAD;
	}

	void OnTriggerEnter(Collider c) {

		if (c.tag == "Player" && state != DEAD) {
			GetComponent<Animator>().SetTrigger("Punch");
		}
	}

	void PlayYeahh() {
		
		GameObject.FindWithTag("AudioPlayer").GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
	}
}
