/*
 * A pickup that bobs in place and reacts when an object tagged Player enters its trigger. It
 * applies its effect by type, stops its own audio, plays the pickup clip on the tagged audio
 * player and destroys itself.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {
	public AudioClip getPowerUpAudioClip;
	private AudioSource audioPlayer;
	private float initY;

	
	public enum PowerUpType {Hamburger, Helmet, RottenFood};
	public PowerUp.PowerUpType powerUpType;
	
	
	void Start () {
		initY = transform.position.y;
		audioPlayer = GameObject.FindWithTag("AudioPlayer").GetComponent<AudioSource>();
	}
	
	void Update () {
		// Bobs 0.1 units either side of the starting y at one cycle per second; the two-argument
		// Vector3 sets z to 0.
		transform.position = new Vector3(transform.position.x,initY+.1f*Mathf.Sin(Time.time*2*Mathf.PI));
	}

	void OnTriggerEnter(Collider c)
	{
		if(c.tag =="Player")
		{
			if(powerUpType == PowerUpType.Hamburger)
            {
				eatHamburger(c);

            }
			else if(powerUpType == PowerUpType.Helmet)
            {
                // A helmet pickup is left in place, with no sound, while the hero already wears a
                // helmet.
                if(c.GetComponent<Hero>().isWearingHelmet)
                {
					return;
                }
				putOnHelmet(c);
				
            }
			else if(powerUpType == PowerUpType.RottenFood)
            {
				eatRottenFood(c);
            }
			
			GetComponent<AudioSource>().Stop();
			if(getPowerUpAudioClip != null)
			{
				audioPlayer.PlayOneShot(getPowerUpAudioClip, 0.8f);
			}
			Destroy(this.gameObject);
		}
	}

	private void eatHamburger(Collider player)
    {
        player.GetComponent<Hero>().vomit.GetComponent<Vomit>().eatHamburger();
    }

	private void putOnHelmet(Collider heroCollider)
	{
        // Clears the holy helmet flag before putting on the normal helmet.
        heroCollider.GetComponent<Hero>().isWearingHolyHelmet = false;
        heroCollider.GetComponent<Hero>().putOnHelmet(1, true);
	}

	private void eatRottenFood(Collider player)
    {
        player.GetComponent<Hero>().vomit.GetComponent<Vomit>().eatRottenFood();
    }
}
