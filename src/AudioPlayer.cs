/*
 * Central sound board for the game, reached through its singleton instance. Start fills the clip
 * arrays from Resources folders, and most play methods fire a one-shot on the AudioSource attached
 * to this same object, so overlapping effects mix instead of cutting each other off. Body falls
 * and the rumble use their own assigned sources, which lets the fall pitch change and the rumble
 * start and stop without touching the shared source. The random-pick methods need Start to have
 * run and each folder to hold at least one clip.
 */
using UnityEngine;

public class AudioPlayer : Singleton<AudioPlayer>
{
	public AudioSource bodyHitAudioSource;
	public AudioClip fallAudioClip;

	public AudioClip highScoreSound, bannerUnlockSound;
	public AudioClip helmetOnSound, helmetOffSound;
	public AudioSource rumblingAudioSource;
	public AudioClip glassesHitGroundSound;

	public AudioClip basketballBounceSound;

	public AudioClip respawnSound;

	public AudioClip unlockingSound;
	public AudioClip lockedSound;

	public AudioClip yeahhh, bully1Hit, bully2Hit;

	public AudioClip bleep;

	/// <summary>
	/// Replaced at Start by every clip under Sounds/ plus the path subfolder, so clips assigned in
	/// the Inspector do not survive.
	/// </summary>
	public AudioClip[] audioClips;
	private AudioClip[] pokeSounds, chickenDeathSounds;

	public string path;

	public AudioClip paperVomitHitPaperAudioClip;



	public AudioClip theKidSound, newGirlSound, thiccBoySound, ballBreakerSound;

	/// <summary>
	/// Also overwritten at Start from Sounds/VomitNoises.
	/// </summary>
	public AudioClip[] vomitNoises;
	private AudioClip[] vomitSplashAudioClips;

	// Use this for initialization
	void Start () {
		// Resources.LoadAll returns all clips under the given Resources path, including
		// subfolders; an empty folder yields an empty array.
		audioClips = Resources.LoadAll<AudioClip>("Sounds/" + path);
		pokeSounds = Resources.LoadAll<AudioClip>("Sounds/Pokes");
		chickenDeathSounds = Resources.LoadAll<AudioClip>("Sounds/ChickenDeath");
		vomitSplashAudioClips = Resources.LoadAll<AudioClip>("Sounds/Splats");
		vomitNoises = Resources.LoadAll<AudioClip>("Sounds/VomitNoises");
	}

	public void playVomitSplatSound() {
		// The int overload of Random.Range excludes the maximum, so with four splat clips i is 0
		// to 3; with none, i is 0 and the index throws.
		int i = Random.Range (0, vomitSplashAudioClips.Length);
		GetComponent<AudioSource> ().PlayOneShot(vomitSplashAudioClips[i], 0.35f);
	}
	
	public void playBodyFallSound(float pitch) {

		// The pitch stays set on this source for every later sound it plays, until the next call
		// changes it.
		bodyHitAudioSource.pitch = pitch;
		bodyHitAudioSource.PlayOneShot (fallAudioClip, 0.95f);
	}

	public void playPaperVomitHitPaperAudioClip() {
		GetComponent<AudioSource>().PlayOneShot(paperVomitHitPaperAudioClip, 1.0f);
	}

	public void playBasketballBounceSound() {
		GetComponent<AudioSource>().PlayOneShot(basketballBounceSound, 0.9f);
	}
	
	public void playBleep() {
		
		GetComponent<AudioSource>().PlayOneShot(bleep, 1.0f);
	}

	public void playBully1Hit() {
		
		GetComponent<AudioSource>().PlayOneShot(bully1Hit, 1.0f);
	}

	public void playBully2Hit() {
		
		GetComponent<AudioSource>().PlayOneShot(bully2Hit, 1.0f);
	}

	public void playYeahhh() {
		
		GetComponent<AudioSource>().PlayOneShot(yeahhh, 1.0f);
	}

	public void playRandomPoke() {
		int i = Random.Range(0, pokeSounds.Length);
		GetComponent<AudioSource>().PlayOneShot(pokeSounds[i], 1.0f);
	}

	public void playRandomChickenDeathSound() {
		int i = Random.Range(0, chickenDeathSounds.Length);
		GetComponent<AudioSource>().PlayOneShot(chickenDeathSounds[i], 1.0f);
	}

	public void playLockedSound() {
		GetComponent<AudioSource>().PlayOneShot(lockedSound, 1.0f);
	}

	public void playUnlockingSound() {
		GetComponent<AudioSource>().PlayOneShot(unlockingSound, 1.0f);
	}

	public void playRespawnSound() {
		GetComponent<AudioSource>().PlayOneShot(respawnSound, 1.0f);
	}

	public void playTheKidSound() {
		GetComponent<AudioSource>().PlayOneShot(theKidSound, 1.0f);
	}
	
	public void playNewGirlSound() {
		GetComponent<AudioSource>().PlayOneShot(newGirlSound, 1.0f);
	}
	
	public void playThiccBoySound() {
		GetComponent<AudioSource>().PlayOneShot(thiccBoySound, 1.0f);
	}

	public void playBallBreakerSound() {
		GetComponent<AudioSource>().PlayOneShot(ballBreakerSound, 1.0f);
	}

	public void playGlassesHitGroundSound() {
		GetComponent<AudioSource>().PlayOneShot(glassesHitGroundSound, 1.0f);
	}

	public void playHelmetOnSound() {
		GetComponent<AudioSource>().PlayOneShot(helmetOnSound, 1.0f);
	}

	public void playHelmetOffSound() {
		GetComponent<AudioSource>().PlayOneShot(helmetOffSound, 1.0f);
	}

	public void playBannerUnlockSound() {
		GetComponent<AudioSource>().PlayOneShot(bannerUnlockSound, 1.0f);
	}

	public void playNewHighScoreSound() {
		GetComponent<AudioSource>().PlayOneShot(highScoreSound, 1.0f);
	}

	public void startRumblingSound(bool shouldStart) {
		if (shouldStart) {
			rumblingAudioSource.Play();
		} else {
			rumblingAudioSource.Stop();
		}
	}

}
