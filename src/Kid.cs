/*
 * Tracks a kid's health, which its head and body collider children lower through takeHit. Once
 * health drops below zero, the kid loses those colliders, shows its plus-one object and plays a
 * vomit animation. Particles striking the kid's own object instead start a scream. The scream
 * un-mirrors a flipped sprite and disables the kid's own sphere colliders.
 */
using UnityEngine;

public class Kid : MonoBehaviour {

	private Hero hero;
    public GameObject Plus1;

	private BoxCollider bodyCollider;
	private SphereCollider headCollider;
	private GameObject head;
	public bool isDead;

	/// <summary>
	/// A body hit removes 5 and a head hit 7.5, so it takes 141 body hits or 94 head hits to fall
	/// below zero.
	/// </summary>
	private float health = 700;
	private void Start () {
		head = transform.Find("HeadCollider").gameObject;
		hero = GameObject.FindWithTag("Player").GetComponent<Hero>();
		bodyCollider = transform.Find("BodyCollider").GetComponent<BoxCollider>();
		headCollider = transform.Find("HeadCollider").GetComponent<SphereCollider>();
	}

	public void takeHit(float multiplier)
	{
		// Hits are ignored while the hero is dead.
		if(hero.isHeroDead())
		{
			return;
		}

		health -= multiplier;
		// The test is strictly below zero, so health landing exactly on 0 does not kill.
		if(health < 0)
		{
			kill();
		}
	}

	private void kill()
	{
        // With both colliders gone, particles no longer reach the child scripts that call takeHit.
        Destroy(bodyCollider);
        Destroy(headCollider);
        Plus1.SetActive(true);
		GetComponent<Animator>().SetTrigger("VomitOn");
		isDead = true;
	}

	void OnParticleCollision () {
		if(!GetComponent<Animator>().GetBool("Scream")) //he can't get hit when he's screaming
		{
			// A negative x scale means the kid is mirrored, so the body and head are both flipped
			// back to positive.
			if(transform.localScale.x < 0)
			{
				transform.localScale = new Vector3(-transform.localScale.x,transform.localScale.y,transform.localScale.z);
				head.transform.localScale = new Vector3(-head.transform.localScale.x,head.transform.localScale.y,head.transform.localScale.z);

			}

			int indexToPlay = Random.Range(0,Singleton<AudioPlayer>.Instance.audioClips.Length);
			Singleton<AudioPlayer>.Instance.GetComponent<AudioSource>().PlayOneShot(Singleton<AudioPlayer>.Instance.audioClips[indexToPlay],0.75f);

			GetComponent<Animator>().SetBool("Scream",true);
			// Only sphere colliders on this object itself are disabled, not the head collider on
			// its child.
			SphereCollider[] sc = GetComponents<SphereCollider>();

			foreach(SphereCollider theSc in sc)
			{
				theSc.enabled = false;
			}
		}
	}
}
