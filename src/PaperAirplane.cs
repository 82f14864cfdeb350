/*
 * Flies a thrown object leftward with a little random spread and decides what happens when vomit
 * particles hit it, it lands, or it kills the hero. Each case calls hitSomething, which counts
 * health down. The first time health runs out, or on ground contact, the object is marked hit and
 * may release its plus-one. It then swaps its sprite or animation, is knocked right and down,
 * moves to layer 9 and plays a sound.
 */
using UnityEngine;

public class PaperAirplane : MonoBehaviour {
	[SerializeField]
	private float speedMultiplier = 1;
	public float spreadMultiplier = 1;

	public Animator footballAnim;
	public Animator chickenAnim;
	

	public GameObject plus1;
	public GameObject[] childColliders;

	public bool hit;
	public Sprite hitSprite;
	public Sprite hitCleanSprite;

	public int health = 2;

	void Start () {
		
		GameObject hero = GameObject.FindWithTag("Player");
		// If the hero is already dead when this spawns, the child colliders are switched on and
		// the box collider is removed.
		if(hero.GetComponent<Hero>().isHeroDead())
		{
			for(int i = 0; i < childColliders.Length; i++)
			{
				childColliders[i].SetActive(true);
			}
			Destroy(GetComponent<BoxCollider> ());
		}

		// The base x velocity is -2 times speedMultiplier. With both multipliers at 1, x gains 0
		// to 0.25 and y ends up between -0.25 and 0.25.
		GetComponent<Rigidbody> ().velocity = new Vector3 (-2*speedMultiplier, 0) + new Vector3(spreadMultiplier*Random.Range(0f,.25f),spreadMultiplier*Random.Range(-.25f,spreadMultiplier/4));
			
	}

	private void FixedUpdate()
	{
		if(!this.hit)
		{
			// Until hit, a y force of -0.5 * vx / speedMultiplier is applied; with vx near -2 and
			// a multiplier of 1, that is an upward push of about 1.
			GetComponent<Rigidbody>().AddForce(new Vector3(0,-.5f*GetComponent<Rigidbody>().velocity.x / speedMultiplier));
		}
	}

	public void killedHero()
    {
		if(chickenAnim != null)
        {
			chickenAnim.SetTrigger("CleanHit");
        }
		// Zeroing health makes this call final; passing no vomit, points or ground sets the clean
		// sprite and, for a chicken, plays its death sound.
		health = 0;
		hitSomething(false, false, false);
    }

	void OnParticleCollision(GameObject particle) //when an enemy is hit with your puke
	{
		hitSomething(true,true,false);
    }

	private void hitSomething(bool coverInVomit, bool givePoints, bool hitGround)
    {
		// Health only counts down to zero, so at the default of 2 the first particle hit just
		// lowers it and the second triggers the outcome.
		if (health > 0)
		{
			health--;
		}
		if (health <= 0 || hitGround)
		{
			// The hit flag makes the outcome run only once; later hits change nothing further.
			if (!this.hit)
			{
				this.hit = true;
				
				// Points are given only for vomit hits; the plus-one is unparented so it stays
				// where it is rather than moving with this object.
				if (givePoints)
				{
					plus1.SetActive(true);
					plus1.transform.parent = null;
				}
				if (coverInVomit)
				{
					if (footballAnim != null)
					{
						footballAnim.SetBool("IsDirty", true);
					}
					else if (chickenAnim != null)
					{
						chickenAnim.SetTrigger("Hit");
					}
					
					else
					{
						GetComponent<SpriteRenderer>().sprite = hitSprite;
					}
				}
				else if (!hitGround)
				{
					GetComponent<SpriteRenderer>().sprite = hitCleanSprite;
				}
				// Landing stops the football's spin or plays the chicken's land animation, while
				// other outcomes play the chicken death sound.
				if (hitGround)
				{
					if (footballAnim != null)
					{
						footballAnim.SetTrigger("StopSpin");
					}
					else if (chickenAnim != null)
					{
						chickenAnim.SetTrigger("Land");
					}
					
				}
				else if(chickenAnim != null)
                {
					Singleton<AudioPlayer>.Instance.playRandomChickenDeathSound();
                }
				GetComponent<Rigidbody>().AddForce(new Vector3(3, -5));
				gameObject.layer = 9;
				if (footballAnim != null)
				{
					Singleton<AudioPlayer>.Instance.playBasketballBounceSound();
				}
				else
				{
					Singleton<AudioPlayer>.Instance.playPaperVomitHitPaperAudioClip();
				}

			}
		}
	}

	void OnCollisionEnter (Collision c) {
		if(c.collider.tag =="ground")
		{
			hitSomething(false,false,true);
		}
	}
}
