/*
 * Runs the player character through tap-to-start, running, helmet hits, death, the delayed
 * game-over screen and reset. FixedUpdate steers velocity toward a target speed. While the
 * Animator is in HeroSick or Dizzy, it waits for tappedToStart to begin a fresh or continued run.
 * Airplane and basketball collisions call kill, which spends a helmet hit or else kills the hero
 * and destroys its Rigidbody. resetHero then adds a frozen Rigidbody that startContinueRun
 * unfreezes.
 */
using UnityEngine;
using System;

public class Hero : MonoBehaviour
{
	public Animator helmetBurstFX;
	public GameObject continueBurstFX;
	public ShowEarnedCharacterUnlockBanner showEarnedCharacterUnlockBanner;

	public Sprite floorSprite;

	public GameObject FirstEnemyPrefab;

	public GameObject propParent;
	public GameObject PropLaunchableOnDeath;
	public GameObject PropHelmet;

	public Shake cameraShake;
	public Shake neckShake;

	public float bodyFallPitch = 1f;
	public float runSpeedMultiplier = 1f;
	private const float vomitStarRunSpeed = 6f;
	private const float regularRunSpeed = 4f;
	/// <summary>
	/// Target speed before runSpeedMultiplier; setVomitStarRunSpeed switches it between 6 and 4.
	/// </summary>
	private float runSpeed = regularRunSpeed;

	public bool isWearingHolyHelmet = false;
	public bool isWearingHelmet = false;
	/// <summary>
	/// Hits left on the worn helmet; putOnHelmet sets it and kill counts it down.
	/// </summary>
	private int helmetHitsUntilKnocksOff = 0;

	public Animator teacher;
	public GameObject bulgingEyesBack;
	public GameObject bulgingEyesFront;
	public AudioClip fingerTapSound;

	public GameObject hamburgerGenerator;
	public GameObject helmetGenerator;
	public GameObject rottenFoodGenerator;
	public GameObject kiddieGenerator;
	public GameObject enemyGenerator;

	public float pukeReduction = 1f;

	public GameObject removeAdsButton;
	public GameObject aboutButton;

	public GameObject leaderBoardsButton;

	public Animator scoreboard;

	public GameObject rateGameButton;

	public Animator topScoreBoard;

	public GameCenter gameCenter;
	public ScoreManager scoreManager;

	public Animator scoreBoardGlow;

	public AudioSource deathSongPlayer;
	public AudioClip deathSong;
	public AudioSource theAudioPlayer;

	public GameObject ground;

	public GameObject head;

	public PhysicsMaterial2D heroSlideMaterial;

	public GameObject vomit;
	public float ceilingHeight = 0.08f;
	/// <summary>
	/// Set only by an unprotected kill; it stops movement, collisions and repeat kills until
	/// resetHero clears it.
	/// </summary>
	private bool isDead = false;

	public GameObject retryButton;
	public GameObject continueButton;

	public bool usedContinue = false;
	/// <summary>
	/// Latch so the one-second game-over Invoke is queued once, not on every physics step.
	/// </summary>
	private bool activatedGameOverButtons = false;

	public bool tappedToStart = false;
	public Animator title;
	public GameObject tapUIObject;
	/// <summary>
	/// The x distance from hero to prompt, taken at Start; resetHero uses it to place the prompt
	/// beside the hero's current x.
	/// </summary>
	private float tapUIxOffset = 0;

	public GameObject emptyDesk;

	private bool started = false;

	public TapToStartGame tapToStartGame;

	private Animator anim;
	private Quaternion initRotation;
	private float initYPos;

	void Awake()
	{

	}
	
	// Use this for initialization
	void Start ()
	{
		initRotation = this.transform.rotation;
		anim = this.GetComponent<Animator>();

		tapToStartGame.hero = this;

		tapUIxOffset = tapUIObject.transform.position.x - this.transform.position.x;

		initYPos = this.transform.position.y;
	}
	void FixedUpdate()
	{
		// Run logic only applies outside HeroSick and Dizzy; in those states the else branch below
		// waits for the tap.
		if(!this.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("HeroSick")
			&& !this.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Dizzy"))
		{
			if(!isDead)
			{
				// On/off control: push with 11 while under target, brake with -5 at or above it,
				// so x speed hovers near runSpeed × multiplier, e.g. 4 × 1.5 = 6.
				if(this.GetComponent<Rigidbody>().velocity.x < runSpeed * runSpeedMultiplier)
				{
					this.GetComponent<Rigidbody>().AddForce(new Vector2(11, 0f));
				}
				else
				{
					this.GetComponent<Rigidbody>().AddForce(new Vector2(-5, 0f));
				}
				
				// Off the ground, the Animator gets inAir and the running sound pauses; it resumes
				// on landing.
				if(!isGroundBelowMe())
				{
					this.GetComponent<Animator>().SetBool("inAir", true);
					if(this.GetComponent<AudioSource>().isPlaying)
					{
						this.GetComponent<AudioSource>().Pause();
					}
				}
				else
				{
					this.GetComponent<Animator>().SetBool("inAir", false);
					if(!this.GetComponent<AudioSource>().isPlaying)
					{
						this.GetComponent<AudioSource>().Play();
					}
				}
				
				if(Input.GetMouseButton(0) == false)
				{
					this.GetComponent<Animator>().SetBool("goingDown", true);
				}
				else
				{
					this.GetComponent<Animator>().SetBool("goingDown", false);
				}
			}
			else
			{
				if(!activatedGameOverButtons)
				{
					Invoke("activateGameOverButtons", 1f);
					activatedGameOverButtons = true;
				}
			}
		}
		else if(tappedToStart && !started)
		{
			// A continued run skips startRunning's teacher, title and desk setup and instead
			// unfreezes the Rigidbody that resetHero froze.
			if(usedContinue)
			{
				startContinueRun();
			}
			else
			{
				startRunning();
			}
		}	
	}

	private void startRunning()
	{
		Singleton<BB1Settings>.Instance.selectedHero = this;
		started = true;
		teacher.SetTrigger("Shocked");
		bulgingEyesBack.SetActive(true);
		bulgingEyesFront.SetActive(true);
		theAudioPlayer.PlayOneShot(fingerTapSound, 0.95f);
		
		emptyDesk.SetActive(true);

		vomit.SetActive(true);
		
		head.GetComponent<SetAlphaTo1>().setAlphaTo1();

		this.GetComponent<Animator>().SetTrigger("Run");
		title.SetTrigger("StartGame");
		
		tapUIObject.SetActive(false);

	}
	
	private void startContinueRun()
	{
		started = true;
		theAudioPlayer.PlayOneShot(fingerTapSound, 0.95f);
		
		head.SetActive(true);
		head.GetComponent<SpriteRenderer>().enabled = true;
		
		this.GetComponent<Animator>().SetTrigger("Run");
		tapUIObject.SetActive(false);
		// Clearing the latch lets the next death queue the game-over buttons again; the
		// constraints below replace resetHero's FreezeAll.
		activatedGameOverButtons = false;
		
		
		//Set Constraints to unfreeze Hero
		this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
	}
	
	private void destroyAllEnemies()
	{
		PaperAirplane[] paperAirplanes = GameObject.FindObjectsOfType<PaperAirplane>();
		foreach(var paperAirplane in paperAirplanes)
		{
			Destroy(paperAirplane.gameObject);
		}
		
		Bully[] bullies = GameObject.FindObjectsOfType<Bully>();
		foreach(var bully in bullies)
		{
			Destroy(bully.gameObject);
		}
		
		Basketball[] basketballs = GameObject.FindObjectsOfType<Basketball>();
		foreach(var basketball in basketballs)
		{
			Destroy(basketball.gameObject);
		}
	}
	
	private void spawnContinueBurstFX()
	{
		head.GetComponent<FlickerAlphaImpulse>().enabled = true;
		this.GetComponent<FlickerAlphaImpulse>().enabled = true;
		continueBurstFX.SetActive(true);
	}

	public void setVomitStarRunSpeed(bool setForVomitStar)
	{
		if(setForVomitStar)
		{
			runSpeed = vomitStarRunSpeed;
		}
		else
		{
			runSpeed = regularRunSpeed;
		}
	}
	
	/// <summary>
	/// Restores the pre-run scene after a death: it clears props, puke and banners, removes
	/// enemies, restores height and rotation, hides the game-over UI and shows the tap prompt
	/// again.
	/// </summary>
	public void resetHero()
	{
		Singleton<AudioListenerController>.Instance.muteVolume(false);
		
		deathSongPlayer.Stop();
		
		spawnContinueBurstFX();
		
		propParent.GetComponent<PurgeChildren>().purgeChildren();
		
		vomit.GetComponent<Vomit>().resetPukeAmount();
		
		showEarnedCharacterUnlockBanner.hideAllBanners();
		
		enemyGenerator.SetActive(false);
		destroyAllEnemies();
		
		// Only y is restored; x stays where the hero fell, and the floor and prompt follow from
		// there.
		this.transform.position = new Vector3(this.transform.position.x, initYPos);
		this.transform.rotation = initRotation;
		
		started = false;
		tappedToStart = false;
		isDead = false;
		usedContinue = true;
		
		head.SetActive(false);
		
		anim.SetTrigger("Reset");

		// For example, an offset of 2 with the hero at x = 150 puts the prompt at x = 152.
		tapUIObject.transform.position = new Vector3(this.transform.position.x + tapUIxOffset, tapUIObject.transform.position.y);
		tapUIObject.SetActive(true);

		// These buttons can be missing, hence the checks; the tip button destroys itself after a
		// purchase.
		if(rateGameButton)
		{
			rateGameButton.SetActive(false);
		}

		retryButton.SetActive(false);
		continueButton.SetActive(false);
		
		if(removeAdsButton)
		{
			removeAdsButton.GetComponent<Buy1DollarTipButton>().hideAndBlockClicks(true);
		}
		
		aboutButton.SetActive(false);

		if(leaderBoardsButton != null)
		{
			leaderBoardsButton.SetActive(false);
		}
		
		this.GetComponent<AudioSource>().Stop();

		scoreboard.SetTrigger("Reset");
		scoreBoardGlow.SetTrigger("Reset");

		topScoreBoard.SetTrigger("Reset");
		tapToStartGame.gameObject.SetActive(true);
		
		// kill destroyed the old Rigidbody, so a new one is added; FreezeAll holds the hero still
		// until startContinueRun loosens it.
		Rigidbody rb = this.gameObject.AddComponent<Rigidbody>();
		rb.constraints = RigidbodyConstraints.FreezeAll;
		rb.interpolation = RigidbodyInterpolation.Interpolate;
		rb.collisionDetectionMode = CollisionDetectionMode.Continuous;
		this.GetComponent<SpriteRenderer>().sortingOrder = 0;
		this.GetComponent<SpriteRenderer>().sortingLayerName = "Ground";
	}
	
	/// <summary>
	/// Called by name through Invoke one second after death, so renaming it breaks the game-over
	/// screen. It shows earned banners, plays the death song and reveals the end-of-run buttons.
	/// </summary>
	private void activateGameOverButtons()
	{
		showEarnedCharacterUnlockBanner.showEarnedBanners();
		
		scoreBoardGlow.SetTrigger("Glow");
		scoreboard.SetTrigger("FlickerScore");
		
		deathSongPlayer.clip = deathSong;
		deathSongPlayer.Play();

		retryButton.SetActive(true);

		if(rateGameButton)
		{
			rateGameButton.SetActive(true);
		}

		if(leaderBoardsButton != null)
		{
			leaderBoardsButton.SetActive(true);
		}

		aboutButton.SetActive(true);
		
		if(removeAdsButton)
		{
			removeAdsButton.GetComponent<Buy1DollarTipButton>().hideAndBlockClicks(false);
		}

		topScoreBoard.SetTrigger("SlideIn");
	}

	private void tryToActivateContinueButton()
	{
		bool randomChance = false;
		if (!usedContinue && randomChance)
		{
			usedContinue = true;
			continueButton.SetActive(true);
		}
	}

	private bool isGroundBelowMe()
	{
		// The ray starts 0.02 above the collider's bottom and runs 0.03 down. So only
		// GroundMeshCollider-layer ground within about 0.01 below the feet counts.
		return Physics.Raycast(
			this.GetComponent<Collider>().bounds.center - new Vector3(0f, this.GetComponent<Collider>().bounds.extents.y- 0.02f), 
			-this.transform.up, 0.03f, 1 << LayerMask.NameToLayer("GroundMeshCollider"));
	}

	private void turnOffGenerators()
	{
		rottenFoodGenerator.SetActive(false);
		helmetGenerator.SetActive(false);
		hamburgerGenerator.SetActive(false);
		kiddieGenerator.SetActive(false);
	}

	/// <summary>
	/// Sets the hit budget that kill counts down. For example, 3 means the second hit drops the
	/// holy flag and the third knocks the helmet off. With useFX false, the helmet goes on
	/// silently.
	/// </summary>
	public void putOnHelmet(int numHelmetHitsToKnockoff, bool useFX)
	{
		if(useFX)
		{
			helmetBurstFX.SetTrigger ("Burst");
			neckShake.shake(1f);
			Singleton<AudioPlayer>.Instance.playHelmetOnSound();
		}
		
		helmetHitsUntilKnocksOff = numHelmetHitsToKnockoff;
		isWearingHelmet = true;
		
		updateHeadAnimatorHelmetFlag();
	}
	
	void Update()
	{
		// Re-syncs every frame, since the helmet flags are public and may change outside these
		// methods.
		updateHeadAnimatorHelmetFlag();
	}

	public void updateHeadAnimatorHelmetFlag()
	{
		// Skipped while the head is inactive, as it is from resetHero until a continued run turns
		// it back on.
		if(head.activeSelf)
		{
			head.GetComponent<Animator>().SetBool("IsWearingHelmet", isWearingHelmet);
			head.GetComponent<Animator>().SetBool("IsWearingHolyHelmet", isWearingHolyHelmet);
		}
	}
	
	private void setToUseShittyHelmet()
	{
		isWearingHolyHelmet = false;
	}

	/// <summary>
	/// Clears both helmet flags and drops a loose helmet prop 0.35 units along the head's up axis,
	/// at the head's tilt.
	/// </summary>
	private void knockHelmetOff()
	{
		Singleton<AudioPlayer>.Instance.playBodyFallSound(bodyFallPitch);

		Singleton<AudioPlayer>.Instance.playHelmetOffSound();
		isWearingHelmet = false;
		isWearingHolyHelmet = false;
		updateHeadAnimatorHelmetFlag();

		cameraShake.shake(0.3f);
		
		//Instantiate helmet prop
		Instantiate(PropHelmet, head.transform.position + head.transform.up * 0.35f, head.transform.rotation);

	}

	public void kill(bool shouldShakeCam)
	{
		if(shouldShakeCam)
		{
			cameraShake.shake(0.5f);
		}
		kill();
	}
	
	private void playBodyHitAudio()
	{
		Singleton<AudioPlayer>.Instance.playBodyFallSound(bodyFallPitch);
	}

	/// <summary>
	/// All hits land here. A worn helmet absorbs the hit and loses one point; otherwise the hero
	/// dies once, with isDead blocking repeats.
	/// </summary>
	public void kill()
	{
		if(isWearingHelmet)
		{
			neckShake.shake(1f);
			helmetHitsUntilKnocksOff -= 1;
			
			// At 1 hit left the helmet degrades to the plain kind; at 0 or less it comes off.
			if(helmetHitsUntilKnocksOff == 1)
			{
				playBodyHitAudio();
				setToUseShittyHelmet();
			}
			else if(helmetHitsUntilKnocksOff <= 0)
			{
				knockHelmetOff();
			}
			else
			{
				playBodyHitAudio();
			}
		}
		else
		{
			if(isDead)
			{
				return;
			}
			
			//Instantiate death prop
			if(PropLaunchableOnDeath != null)
			{
				// The death prop spawns at the head with a random spin and is parented so that
				// resetHero's purge removes it.
				GameObject prop = Instantiate(PropLaunchableOnDeath, head.transform.position, Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), Vector3.back));
				prop.transform.parent = propParent.transform;
			}

			turnOffGenerators();

			if(gameCenter.gameObject.activeSelf)
			{
				gameCenter.highScoreInt = scoreManager.getScore();
				gameCenter.setGameOver();
			}


			isDead = true;
			
			vomit.GetComponent<Vomit>().turnOffVomitStar();
			
			playBodyHitAudio();
			this.GetComponent<AudioSource>().Stop();
			
			// Lays the body flat at ground height and removes the Rigidbody so physics stops
			// moving it.
			this.transform.rotation = Quaternion.AngleAxis(90, this.transform.forward);
			this.GetComponent<Rigidbody>().velocity = Vector3.zero;
			this.transform.position = new Vector3(this.transform.position.x, ground.transform.position.y);
			
			Destroy(this.GetComponent<Rigidbody>());
			this.GetComponent<Animator>().SetTrigger("isDead");
			
			
			head.GetComponent<SpriteRenderer>().enabled = false;
			head.transform.Find("Vomit").GetComponent<ParticleEmitter>().emit = false;
			
			// Draws the fallen body above the scene; resetHero puts it back on Ground at order 0.
			this.GetComponent<SpriteRenderer>().sortingLayerName = "Foreground";
			this.GetComponent<SpriteRenderer>().sortingOrder = 100;
		}
	}
	
	public bool isHeroDead()
	{
		return isDead;
	}
	
	void OnCollisionEnter(Collision c)
	{
		if(isDead)
		{
			return;
		}
		else if(c.collider.tag == "airPlane" && c.gameObject.GetComponent<PaperAirplane>()
			&& !c.collider.GetComponent<PaperAirplane>().hit)
		{
			// Ignoring further contact with this airplane stops repeat hits; the hit flag checked
			// above guards both projectile types.
			Physics.IgnoreCollision(c.collider, this.GetComponent<Collider>());
			c.collider.GetComponent<PaperAirplane>().killedHero();
			
			// During uncontrollable spewing the projectile still registers its hit, but the hero
			// takes no damage.
			if(vomit.GetComponent<Vomit>().uncontrollableSpewing == false)
			{
				kill();
			}
		}
		else if(c.collider.tag == "basketball" && !c.collider.GetComponent<Basketball>().hit)
		{
			c.collider.GetComponent<Basketball>().killedHero();
			
			if(vomit.GetComponent<Vomit>().uncontrollableSpewing == false)
			{
				kill();
			}
		}
	}
}
