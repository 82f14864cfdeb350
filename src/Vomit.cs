/*
 * Drives the hero's vomiting. It reads the held mouse button, aims the head at the pointer, and
 * spends a puke reserve while emitting particles and pushing the hero's rigidbody vertically
 * against the aim; the reserve regenerates over time. Update handles input, shaking and the
 * vomit-star timer each frame. FixedUpdate spends and regenerates secondsOfPukeLeft and eases a UI
 * stomach-fluid image to match it. eatHamburger and eatRottenFood refill the reserve from outside;
 * eatRottenFood also starts a timed vomit-star mode that turnOffVomitStar undoes, restoring
 * emitter settings captured in Start.
 */
using UnityEngine;

public class Vomit : MonoBehaviour {
  public Shake camShake;
  public StomachShaker stomachShaker;
  /// <summary>
  /// Kiddie spawn interval written to the shared kiddie generator; the vomit-star interval is five
  /// times shorter.
  /// </summary>
  private const float regularTimeToGenKiddies = 2.5f;
  private const float timeToGenKiddiesDuringVomitStar = 0.5f;

  private const float vomitStarUpwardThrustMultiplier = 1.2f;
  private const float vomitRegularParticleEmitterVelocityScale = 0.05f;
  private const float vomitStarParticleEmitterVelocityScale = 1f;
  /// <summary>
  /// Captured from the emitter in Start, so turnOffVomitStar can restore it.
  /// </summary>
  private float vomitRegularParticleVelocity;
  private const float vomitStarParticleVelocity = 12f;
  private const float vomitRegularParticleEmission = 500f;
  private const float vomitStarParticleEmission = 1000f;
  private const float vomitStarDuration = 6f;
  /// <summary>
  /// Counts down in Update from vomitStarDuration; reaching zero ends the mode.
  /// </summary>
  private float vomitStarTimeLeft;

  private float origVomitPitch;

  /// <summary>
  /// True during vomit star: input counts as held, the reserve is not spent, and the camera and
  /// stomach shake every frame.
  /// </summary>
  public bool uncontrollableSpewing = false;
  /// <summary>
  /// Scales the vertical push: 1.2 during vomit star, 1 otherwise.
  /// </summary>
  private float upwardThrustMultiplier = 1f;

  /// <summary>
  /// Copied from the hero in Start; the spend rate is divided by it, so 2 makes the reserve last
  /// twice as long. It must be nonzero.
  /// </summary>
  private float pukeReduction;

  private Color initColor;
  /// <summary>
  /// Tinted by addSecondsOfPuke and faded back to initColor every physics step.
  /// </summary>
  private Color currentColor;

  public const float timeBetweenSoundSphereEmission = 0.075f;

  public GameObject SoundSphere;

  /// <summary>
  /// Starts equal to the interval, and the check uses '&gt;', so the first sphere waits one physics
  /// step.
  /// </summary>
  private float timeSinceLastSoundSphereEmission = timeBetweenSoundSphereEmission;

  public Animator scoreboard;

  public GameObject stomachFluid;

  public float pukeImageDY = 100f;

  private float targetYPos_StomachFluid;

  private Vector3 initStomachFluidPos;

  public const float maxSecondsOfPuke = 3f;

  /// <summary>
  /// Reserve measured in seconds of vomiting; maxSecondsOfPuke is full.
  /// </summary>
  private float secondsOfPukeLeft;

  public Transform neck;

  private bool tapped;

  public Hero hero;

  public GameObject head;

  /// <summary>
  /// Unit vector from the neck to the pointer, updated each physics step while vomiting.
  /// </summary>
  private Vector3 dir;

  public AudioClip uncontrollableSpewingSound;

  private float timeSinceLastSplash;

  public AudioSource vomitSplatAudioSource;

  public AudioSource vomitNoiseAudioSource;

  void emitSoundSphere() {
    // Limited to one sphere per timeBetweenSoundSphereEmission; the timer only advances in
    // FixedUpdate while the hero is alive.
    if (timeSinceLastSoundSphereEmission > timeBetweenSoundSphereEmission) {
      timeSinceLastSoundSphereEmission = 0f;
      GameObject ball = Instantiate(this.SoundSphere, transform.position, transform.rotation);
      // Thrown along the aim with a fixed +2 upward bias; aiming straight right gives (10, 2).
      ball.GetComponent<Rigidbody>().velocity = new Vector3(10.0f * dir.x, 7.0f * dir.y + 2f);

      ball.GetComponent<SoundSphere>().vomit = this;
    }
  }

  /// <summary>
  /// Both callers cap secondsToAdd so the total stays within maxSecondsOfPuke; the tint set here is
  /// faded back by updateStomachFluid.
  /// </summary>
  public void addSecondsOfPuke(float secondsToAdd) {
    secondsOfPukeLeft += secondsToAdd;

    float r = 0.76862746f;
    float g = 0.78039217f;
    float b = 0.54901963f;
    currentColor = new Color(r, g, b, initColor.a);
  }

  public float howManySecondsOfPukeLeft() {
    return secondsOfPukeLeft;
  }

  // Use this for initialization
  private void Start() {
    origVomitPitch = vomitNoiseAudioSource.pitch;
    // Read before any vomit star changes the emitter.
    vomitRegularParticleVelocity = GetComponent<EllipsoidParticleEmitter>().localVelocity.x;
    this.pukeReduction = hero.pukeReduction;
    initColor = stomachFluid.GetComponent<UnityEngine.UI.Image>().color;
    currentColor = stomachFluid.GetComponent<UnityEngine.UI.Image>().color;
    this.secondsOfPukeLeft = Vomit.maxSecondsOfPuke;
    this.initStomachFluidPos = stomachFluid.transform.localPosition;
    GetComponent<ParticleRenderer>().sortingLayerName = "Foreground";
  }

  private void Update() {
    if (uncontrollableSpewing) {
      // Calling shake every frame keeps both shakes at full strength until the mode ends.
      camShake.shake(0.1f);
      stomachShaker.shakeTheStomach();
    }
    countdownVomitStar();
    timeSinceLastSplash += Time.deltaTime;
    getInput();
  }

  /// <summary>
  /// Physics-rate work: the fluid display always updates; regeneration and the sphere timer run
  /// only while the hero is alive; spending and thrust run only while tapped and alive.
  /// </summary>
  private void FixedUpdate() {
    updateStomachFluid();

    if (!hero.GetComponent<Hero>().isHeroDead()) {
      regenPuke();
      timeSinceLastSoundSphereEmission += Time.fixedDeltaTime;
    }

    if (tapped && !hero.GetComponent<Hero>().isHeroDead()) {
      handleVomitNoiseAudioPlayer();

      setHeadDirection();

      if (secondsOfPukeLeft > 0) {
        if (!uncontrollableSpewing) {
          // Example: with pukeReduction 1, and regeneration also running, the reserve falls 0.9 s
          // per second, so a full 3 s lasts about 3.3 s of holding.
          secondsOfPukeLeft -= Time.fixedDeltaTime / pukeReduction;
        }
        GetComponent<ParticleEmitter>().emit = true;
        emitSoundSphere();

        float multiplier = 15.0f;
        // Above the hero's ceilingHeight the push is cut from 15 to 7.3.
        if (transform.position.y > hero.ceilingHeight) {
          multiplier = 7.3f;
        }
        // Purely vertical: aiming straight down (dir.y = −1) gives an upward force of 15, or 18
        // during vomit star; aiming up pushes down.
        hero.GetComponent<Rigidbody>().AddForce(new Vector3(0.0f, -multiplier * upwardThrustMultiplier * dir.y));
      } else {
        GetComponent<ParticleEmitter>().emit = false;
      }
    } else {
      // Lets a just-started vomit clip play at least 0.2 s before a release stops it.
      if (vomitNoiseAudioSource.time > 0.2f) {
        vomitNoiseAudioSource.Stop();
      }
      head.transform.rotation = Quaternion.identity;
      GetComponent<ParticleEmitter>().emit = false;
    }
  }

  /// <summary>
  /// Refills the reserve and snaps the fluid image straight to its full position instead of easing
  /// it there.
  /// </summary>
  public void resetPukeAmount() {
    secondsOfPukeLeft = Vomit.maxSecondsOfPuke;
    targetYPos_StomachFluid = initStomachFluidPos.y - pukeImageDY * (1 - (secondsOfPukeLeft / Vomit.maxSecondsOfPuke));
    stomachFluid.transform.localPosition = new Vector3(initStomachFluidPos.x, targetYPos_StomachFluid);
  }

  public void eatHamburger() {
    head.GetComponent<Animator>().SetTrigger("Chomp");
    // Mathf.Clamp(2.25, 2.25, room) yields min(2.25, room), so the total becomes min(left + 2.25,
    // 3): with 1.5 left it adds 1.5, and when full it adds nothing.
    addSecondsOfPuke(Mathf.Clamp(2.25f, 2.25f, Vomit.maxSecondsOfPuke - secondsOfPukeLeft));
  }

  /// <summary>
  /// Undoes eatRottenFood's settings; the vomit pitch is restored later by
  /// handleVomitNoiseAudioPlayer.
  /// </summary>
  public void turnOffVomitStar() {
    Singleton<BB1Settings>.Instance.kiddieGenerator.timeToGenerateKiddy = Vomit.regularTimeToGenKiddies;

    Singleton<AudioPlayer>.Instance.startRumblingSound(false);

    uncontrollableSpewing = false;
    this.hero.setVomitStarRunSpeed(false);
    EllipsoidParticleEmitter p = GetComponent<EllipsoidParticleEmitter>();
    p.minEmission = p.maxEmission = vomitRegularParticleEmission;
    p.localVelocity = Vector3.right * vomitRegularParticleVelocity;
    p.emitterVelocityScale = vomitRegularParticleEmitterVelocityScale;
    upwardThrustMultiplier = 1f;
  }

  private void countdownVomitStar() {
    if (uncontrollableSpewing) {
      // Reaching zero calls turnOffVomitStar once, because that call clears uncontrollableSpewing.
      if (vomitStarTimeLeft <= 0) {
        turnOffVomitStar();
      } else {
        vomitStarTimeLeft -= Time.deltaTime;
      }
    }
  }

  /// <summary>
  /// Starts the six-second vomit star: faster kiddies, rumbling, stronger emission and thrust, a
  /// faster run, its own spew sound, and a refill capped like eatHamburger's.
  /// </summary>
  public void eatRottenFood() {
    Singleton<BB1Settings>.Instance.kiddieGenerator.timeToGenerateKiddy = Vomit.timeToGenKiddiesDuringVomitStar;
    Singleton<AudioPlayer>.Instance.startRumblingSound(true);
    EllipsoidParticleEmitter p = GetComponent<EllipsoidParticleEmitter>();
    upwardThrustMultiplier = Vomit.vomitStarUpwardThrustMultiplier;
    p.emitterVelocityScale = vomitStarParticleEmitterVelocityScale;
    p.localVelocity = Vector3.right * Vomit.vomitStarParticleVelocity;
    p.maxEmission = p.minEmission = Vomit.vomitStarParticleEmission;
    head.GetComponent<Animator>().SetTrigger("Chomp");
    uncontrollableSpewing = true;
    vomitStarTimeLeft = Vomit.vomitStarDuration;
    hero.setVomitStarRunSpeed(true);
    vomitNoiseAudioSource.pitch = 1f;
    vomitNoiseAudioSource.clip = uncontrollableSpewingSound;
    vomitNoiseAudioSource.Play();
    addSecondsOfPuke(Mathf.Clamp(2.25f, 2.25f, Vomit.maxSecondsOfPuke - secondsOfPukeLeft));
  }

  private void updateStomachFluid() {
    // Easing factors per physics step: with a 0.02 s step, the color closes 6% and the position
    // 10% of the remaining gap each step.
    float approachRate = Time.fixedDeltaTime * 3f;
    float r = Mathf.Lerp(currentColor.r, initColor.r, approachRate);
    float g = Mathf.Lerp(currentColor.g, initColor.g, approachRate);
    float b = Mathf.Lerp(currentColor.b, initColor.b, approachRate);
    currentColor = new Color(r, g, b, initColor.a);
    stomachFluid.GetComponent<UnityEngine.UI.Image>().color = currentColor;

    // Maps the reserve linearly to a drop of up to pukeImageDY: a full reserve sits at the start
    // y, 1.5 of 3 s sits 50 lower with the default 100, and an empty one sits 100 lower.
    targetYPos_StomachFluid = initStomachFluidPos.y - pukeImageDY * (1 - (secondsOfPukeLeft / Vomit.maxSecondsOfPuke));
    float currentRelativeYPos = stomachFluid.transform.localPosition.y;
    float approachedYPos = Mathf.Lerp(currentRelativeYPos, targetYPos_StomachFluid, Time.fixedDeltaTime * 5f);
    stomachFluid.transform.localPosition = new Vector3(initStomachFluidPos.x, approachedYPos);
  }

  private void regenPuke() {
    if (secondsOfPukeLeft < maxSecondsOfPuke) {
      // Refills 0.1 s of puke per second of play, so going from empty to full takes about 30 s.
      secondsOfPukeLeft += Time.fixedDeltaTime / 10;
    }
  }

  /// <summary>
  /// Aims to the right of the neck follow the pointer; aims to the left are clamped to nearly
  /// straight up or down depending on dir.y, so the head never turns toward the left.
  /// </summary>
  private void setHeadDirection() {
    dir = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y) - neck.transform.position;
    dir.Normalize();
    if (dir.x > 0) {
      head.transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, dir.y, 0));
      head.transform.Rotate(Vector3.up, -90);
    } else {
      if (dir.y > 0) {
        head.transform.rotation = Quaternion.LookRotation(new Vector3(0.1f, 1f, 0));
        head.transform.Rotate(Vector3.up, -90);
      } else {
        head.transform.rotation = Quaternion.LookRotation(new Vector3(0.1f, -1f, 0));
        head.transform.Rotate(Vector3.up, -90);
      }
    }
  }

  private void handleVomitNoiseAudioPlayer() {
    // During vomit star, the spew clip started by eatRottenFood keeps playing untouched.
    if (uncontrollableSpewing) return;

    vomitNoiseAudioSource.pitch = origVomitPitch;
    // A new random clip is picked only after the previous one has finished.
    if (!vomitNoiseAudioSource.isPlaying) {
      int randomVomitNoise = UnityEngine.Random.Range(0, Singleton<AudioPlayer>.Instance.vomitNoises.Length);
      vomitNoiseAudioSource.clip = Singleton<AudioPlayer>.Instance.vomitNoises[randomVomitNoise];
      vomitNoiseAudioSource.Play();
    }
  }

  private void getInput() {
    // The animator bool is written only when it changes, and the neck twitches exactly while
    // vomiting.
    if (Input.GetMouseButton(0) || uncontrollableSpewing) {
      tapped = true;
      if (!head.GetComponent<Animator>().GetBool("Vomit")) {
        head.GetComponent<Animator>().SetBool("Vomit", true);
      }
      neck.GetComponent<Neck>().isTwitching = true;
    } else {
      tapped = false;
      if (head.GetComponent<Animator>().GetBool("Vomit")) {
        head.GetComponent<Animator>().SetBool("Vomit", false);
      }
      neck.GetComponent<Neck>().isTwitching = false;
    }
  }
}
