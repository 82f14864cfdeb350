/*
 * A thrown basketball that removes itself if the hero is already dead when it spawns, otherwise
 * starts moving right and down. Until killedHero marks it hit, each physics step pushes it down in
 * proportion to its x speed, and ground contacts play a bounce sound at most once per 0.3 seconds.
 */
using UnityEngine;

public class Basketball : MonoBehaviour {

	public bool hit = false;

	/// <summary>
	/// Starting equal to the gap means the first ground touch can sound once a single physics step
	/// has passed, since the test is strictly greater.
	/// </summary>
	private float timeSinceLastBounce = 0.3f;
	private float timeBetweenBounces = 0.3f;

	void Start () {

		if (GameObject.FindWithTag("Player").GetComponent<Hero>().isHeroDead()) {
			Destroy(gameObject);
		}

		GetComponent<Rigidbody>().velocity = new Vector3(1.0f, -10f);
	}

	void FixedUpdate() {

		timeSinceLastBounce += Time.fixedDeltaTime;
		if (!hit) {
			GetComponent<Rigidbody>().AddForce(new Vector3(0f, -0.5f * GetComponent<Rigidbody>().velocity.x));
		}

	}

	public void killedHero() {

		GetComponent<Rigidbody>().AddForce(new Vector3(3f, -5f));
		hit = true;
	}

	void OnCollisionEnter(Collision c) {
		if (timeSinceLastBounce > timeBetweenBounces && c.collider.tag == "ground") {
			timeSinceLastBounce = 0f;
			Singleton<AudioPlayer>.Instance.playBasketballBounceSound();
		}
	}

}
