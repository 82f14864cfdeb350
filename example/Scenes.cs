// The example host's scenes, built in code in place of the engine's scene files: the loader
// scene and Level1, with just the objects and components that the scripts' fields, tags, child
// names and layers need, blank art, and the Animator states that the scripts' triggers imply.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the two scenes in code and registers them with Engine by name: Loader holds one LoadGame
/// object, and Level1 creates every object of the level and wires the scripts' fields to each
/// other. Small helpers make plain and UI objects, switch objects off inline, add Animators with a
/// start state and transitions, and make clips, one-pixel sprites and box colliders. Builders such
/// as airplane, bully and bgPrefab put objects together and hand them to Engine.Asset, while kid
/// and powerUp return objects that are built switched off instead. Level1 first creates services,
/// level geometry, camera and generators, then the canvases and buttons, and last the four heroes,
/// filling fields as the referenced objects become available.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Both builders are passed as delegates, so nothing is created until Engine calls them.
		Engine.RegisterScene("Loader", () => new GameObject("LoadGame", typeof(LoadGame)));
		Engine.RegisterScene("Level1", Level1);
	}

	/// <summary>
	/// The object is parented without keeping its world position, so x and y are local to the
	/// parent, or world values when there is none, and z is always 0. For example, "Ceiling" at (0,
	/// 4.5) under the camera sits 4.5 above it.
	/// </summary>
	static GameObject obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	/// <summary>
	/// This works like obj but uses a RectTransform sized width by height (200 by 100 by default)
	/// and always adds an Image.
	/// </summary>
	static GameObject ui(string name, GameObject parent, float x = 0, float y = 0, float width = 200, float height = 100)
	{
		var go = new GameObject(name, typeof(RectTransform));
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y);
		((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
		go.AddComponent<Image>();
		return go;
	}

	/// <summary>
	/// It returns the same object after deactivating it, so it can wrap a builder call in place.
	/// </summary>
	static GameObject off(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static T add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// Each Animator gets its own new controller, starting in start, with the transitions passed as
	/// written at the call, such as "Press&gt;Selected".
	/// </summary>
	static Animator anim(GameObject go, string start, params string[] transitions)
	{
		var a = go.AddComponent<Animator>();
		a.runtimeAnimatorController = new RuntimeAnimatorController(start, transitions);
		return a;
	}

	/// <summary>
	/// The sample count is seconds times 44100, in mono at 44100 Hz. The default 0.3 s gives 13230
	/// samples.
	/// </summary>
	static AudioClip clip(string name, float seconds = 0.3f) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

	/// <summary>An AudioSource; a humming one loops its clip from the moment it comes alive.</summary>
	static AudioSource source(GameObject go, AudioClip c = null, bool hum = false)
	{
		var s = go.AddComponent<AudioSource>();
		s.clip = c;
		// Both flags follow hum, so a source that does not hum neither loops nor starts by itself.
		s.loop = s.playOnAwake = hum;
		return s;
	}

	static Sprite sprite(string name)
	{
		// Every sprite is a 1×1 texture pivoted at its centre, and only the name tells them apart.
		var s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}

	static BoxCollider box(GameObject go, float width, float height, bool trigger = false)
	{
		var c = go.AddComponent<BoxCollider>();
		// Depth is always 1, and width and height lie along x and y.
		c.size = new Vector3(width, height, 1);
		c.isTrigger = trigger;
		return c;
	}

	static BoxCollider2D box2D(GameObject go, float width, float height)
	{
		// Floors, backgrounds and bgPrefab objects use this 2D box, while the moving things use 3D
		// colliders.
		var c = go.AddComponent<BoxCollider2D>();
		c.size = new Vector2(width, height);
		return c;
	}

	/// <summary>A +1 that adds to the score when it shows, then rises free of its parent.</summary>
	static GameObject plus1(GameObject parent, int amount = 1)
	{
		// The +1 starts inactive, one unit above its parent.
		GameObject p = off(obj("Plus1", parent, 0, 1));
		add<Plus1or2or3>(p).theAmountToPlus = amount;
		// The clip is named after the amount: "plus1" by default, "plus3" for 3.
		p.GetComponent<Plus1or2or3>().theAudioToPlay = clip("plus" + amount);
		add<DestroyMe>(p);
		anim(p, "Rise").runtimeAnimatorController.On("Rise", new DetachFromParent());
		return p;
	}

	/// <summary>A prefab asset with the parts every spawned thing has: a sprite, and removal once it is 10 units behind.</summary>
	static GameObject spawnable(string name, string tag = "Untagged")
	{
		GameObject go = obj(name);
		// The default tag is "Untagged", and bully passes its own name as the tag.
		go.tag = tag;
		add<SpriteRenderer>(go);
		add<GarbageCollector>(go);
		return go;
	}

	static GameObject airplane(string name, string kind)
	{
		// Every kind is tagged airPlane.
		GameObject go = spawnable(name, "airPlane");
		var plane = add<PaperAirplane>(go);
		add<Rigidbody>(go);
		box(go, 0.4f, 0.2f);
		plane.plus1 = plus1(go);
		// The inactive DeadCollider child has the same 0.4×0.2 box as the plane's own collider and
		// is its only entry in childColliders.
		GameObject deadCollider = off(obj("DeadCollider", go));
		box(deadCollider, 0.4f, 0.2f);
		plane.childColliders = new[] { deadCollider };
		plane.hitSprite = sprite("PaperHit");
		plane.hitCleanSprite = sprite("PaperHitClean");
		GameObject closeCall = obj("CloseCall", go);
		// CloseCall is a 0.6×1.2 trigger, taller than the plane's body, with its own +1.
		box(closeCall, 0.6f, 1.2f, true);
		add<CloseCallHitBox>(closeCall).plus1 = plus1(closeCall);
		// "chicken" adds a Chicken child whose animator reaches Dead on Hit or CleanHit.
		// "football" animates the plane itself and adds the spin stopper. "paper", or any other
		// kind, leaves chickenAnim and footballAnim unset.
		if (kind == "chicken")
		{
			GameObject chicken = obj("Chicken", go);
			plane.chickenAnim = anim(chicken, "Fly", "Hit>Dead", "CleanHit>Dead", "Land>Landed");
		}
		else if (kind == "football")
		{
			plane.footballAnim = anim(go, "Spin", "StopSpin>FootballNoSpin");
			add<StopFootballSpinBelowSpeed>(go);
		}
		return Engine.Asset(go);
	}

	static GameObject bully(string name)
	{
		GameObject go = spawnable(name, name);
		var b = add<Bully>(go);
		anim(go, "Idle", "Punch>Punch", "VomitOn>Vomited", "Laugh>Laugh");
		source(go, clip(name + "Yeahh"));
		// The root's 1.5×1.5 trigger surrounds the solid body box and the head sphere 0.7 above.
		box(go, 1.5f, 1.5f, true);
		GameObject body = obj("BodyCollider", go);
		b.bodyCollider = box(body, 0.6f, 1f);
		add<BullyBodyCollider>(body);
		GameObject head = obj("HeadCollider", go, 0, 0.7f);
		b.headCollider = add<SphereCollider>(head);
		add<BullyHeadCollider>(head);
		// The punch box is a trigger half a unit toward negative x, and it points back at its
		// Bully.
		GameObject punch = obj("PunchHitBox", go, -0.5f, 0);
		box(punch, 0.4f, 0.4f, true);
		add<PunchHitBox>(punch).bully = b;
		b.Plus1 = plus1(go);
		return Engine.Asset(go);
	}

	static GameObject kid(string name)
	{
		// Unlike airplane and bully, the kid is not passed to Engine.Asset. It is returned built
		// switched off.
		GameObject go = off(spawnable(name));
		var k = add<Kid>(go);
		anim(go, "Idle", "VomitOn>Vomited");
		add<SphereCollider>(go).isTrigger = true;
		GameObject head = obj("HeadCollider", go, 0, 0.6f);
		add<SphereCollider>(head);
		add<KidHeadCollider>(head);
		GameObject body = obj("BodyCollider", go);
		box(body, 0.5f, 0.8f);
		add<KidBodyCollider>(body);
		// The +1 hangs from a Plus1Holder child, not from the kid itself.
		k.Plus1 = plus1(obj("Plus1Holder", go));
		return go;
	}

	static GameObject powerUp(string name, PowerUp.PowerUpType type)
	{
		GameObject go = off(spawnable(name));
		var p = add<PowerUp>(go);
		p.powerUpType = type;
		// Clip names follow the object's name, such as "HamburgerGet" and a 1 s "HamburgerHum"
		// that loops.
		p.getPowerUpAudioClip = clip(name + "Get");
		source(go, clip(name + "Hum", 1f), true);
		box(go, 0.4f, 0.4f, true);
		return go;
	}

	static GameObject bgPrefab(string name)
	{
		GameObject go = spawnable(name);
		// The layer is looked up by the name "BG".
		go.layer = LayerMask.NameToLayer("BG");
		box2D(go, 1.5f, 2f);
		return Engine.Asset(go);
	}

	static GameObject character(string name, GameObject parent, float x, SetCharacter.Character which)
	{
		GameObject go = ui(name, parent, x, 0, 150, 150);
		// Every character button starts Idle and can go to Selected through Press or InitSelect.
		anim(go, "Idle", "Press>Selected", "InitSelect>Selected", "Deselect>Idle");
		add<PressCharacterButton>(go).character = which;
		return go;
	}

	static void Level1()
	{
		// Services and settings; SyncIAP comes first, so it restores the unlocks before ScoreManager starts.
		var sync = add<SyncIAP>(obj("SyncIAP"));
		GameObject settingsObject = obj("BB1Settings");
		var settings = add<BB1Settings>(settingsObject);
		GameObject audioObject = obj("AudioPlayer");
		audioObject.tag = "AudioPlayer";
		var audioPlayer = add<AudioPlayer>(audioObject);
		// This source sits on the AudioPlayer object itself and is later given to every hero as
		// theAudioPlayer. Body hits and rumbling each get a child source of their own.
		var mainAudio = source(audioObject);
		audioPlayer.bodyHitAudioSource = source(obj("BodyHitAudio", audioObject));
		audioPlayer.rumblingAudioSource = source(obj("RumblingAudio", audioObject), clip("rumbling", 6f));
		audioPlayer.path = "Kids";
		audioPlayer.fallAudioClip = clip("fall");
		audioPlayer.highScoreSound = clip("highScore");
		audioPlayer.bannerUnlockSound = clip("bannerUnlock");
		audioPlayer.helmetOnSound = clip("helmetOn");
		audioPlayer.helmetOffSound = clip("helmetOff");
		audioPlayer.glassesHitGroundSound = clip("glassesHitGround");
		audioPlayer.basketballBounceSound = clip("basketballBounce");
		audioPlayer.respawnSound = clip("respawn");
		audioPlayer.unlockingSound = clip("unlocking");
		audioPlayer.lockedSound = clip("locked");
		audioPlayer.yeahhh = clip("yeahhh");
		audioPlayer.bully1Hit = clip("bully1Hit");
		audioPlayer.bully2Hit = clip("bully2Hit");
		audioPlayer.bleep = clip("bleep");
		audioPlayer.paperVomitHitPaperAudioClip = clip("paperVomitHitPaper");
		audioPlayer.theKidSound = clip("theKid");
		audioPlayer.newGirlSound = clip("newGirl");
		audioPlayer.thiccBoySound = clip("thiccBoy");
		audioPlayer.ballBreakerSound = clip("ballBreaker");
		add<AudioListenerController>(obj("AudioListenerController")).volumeLevel = 1f;
		var saveLoadManager = add<SaveLoadManager>(obj("SaveLoadManager"));
		var gameCenter = add<GameCenter>(obj("GameCenter"));
		GameObject chartboost = obj("BB_ChartboostManager");
		add<BB_ChartboostManager>(chartboost);
		add<CacheRewardedVid>(obj("CacheRewardedVid"));
		add<DeletePrefs>(obj("DeletePrefs"));
		add<TimeSlower>(obj("TimeSlower"));
		add<UnloadUnusedAssets>(obj("UnloadUnusedAssets"));
		// PauseAfterTime starts off, and the PauseTrigger at x = -30 holds it as its
		// thingToTurnOn.
		GameObject pause = off(obj("PauseAfterTime"));
		add<PauseAfterTime>(pause);
		GameObject deathSongObject = obj("DeathSongPlayer");
		// This one source is shared by every hero, the ContinueButton, the about canvas and the
		// new-top-score burst.
		var deathSongPlayer = source(deathSongObject);
		GameObject teacher = obj("Teacher", null, 6, 0);
		source(teacher, clip("teacherHum", 2f), true);
		// The teacher at x = 6 hums a looping 2 s clip from the start. StopAudioOnExit is attached
		// to Idle, and Shocked is reached through its trigger.
		anim(teacher, "Idle", "Shocked>Shocked").runtimeAnimatorController.On("Idle", new StopAudioOnExit());

		// The level: ground, floors, walls, background.
		GameObject ground = obj("Ground", null, 0, -1);
		ground.tag = "ground";
		ground.layer = LayerMask.NameToLayer("GroundMeshCollider");
		// The box is centred half a unit below the object, so with the object at y = -1 the top
		// face lies at y = -1 and the box spans -1.5 ± 0.5.
		box(ground, 100000, 1).center = new Vector3(0, -0.5f);
		var floorScroller = add<FloorScroller>(obj("FloorScroller"));
		var bgScroller = add<BGscroller>(obj("BGscroller"));
		floorScroller.floors = new GameObject[3];
		bgScroller.bgs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three floors and backgrounds sit at x = 0, 8 and 16 and are each 8 wide, so they
			// tile edge to edge.
			GameObject floor = obj("Floor" + (i + 1), null, 8 * i, -1.5f);
			add<SpriteRenderer>(floor);
			box2D(floor, 8, 1);
			floorScroller.floors[i] = floor;
			GameObject bg = obj("BG" + (i + 1), null, 8 * i, 2);
			add<SpriteRenderer>(bg);
			box2D(bg, 8, 6);
			bgScroller.bgs[i] = bg;
		}
		// StartWall at x = -2 and ClassroomWall at x = 12 are solid 0.5×4 boxes.
		GameObject startWall = obj("StartWall", null, -2, 0);
		box(startWall, 0.5f, 4);
		add<SetHeroXtoZero>(startWall);
		GameObject classroomWall = obj("ClassroomWall", null, 12, 0);
		box(classroomWall, 0.5f, 4);
		add<ClassroomWallBouncer>(classroomWall);
		GameObject emptyDesk = off(obj("EmptyDesk", null, 1, -0.7f));
		GameObject sign = off(obj("ClassroomSign", null, 20, 2));
		// SignTrigger at x = 18 holds the inactive sign at x = 20.
		GameObject signTrigger = obj("SignTrigger", null, 18, 0);
		box(signTrigger, 1, 4, true);
		add<TurnMeOn>(signTrigger).thingToTurnOn = sign;
		GameObject pauseTrigger = obj("PauseTrigger", null, -30, 0);
		box(pauseTrigger, 1, 4, true);
		add<TurnMeOn>(pauseTrigger).thingToTurnOn = pause;

		// The title comes before the camera, whose Start shifts it for some screens.
		GameObject title = obj("Title", null, 3, 2.5f);
		add<TitleHoverer>(title);
		anim(title, "Hover", "StartGame>FlyAway").runtimeAnimatorController.On("Hover", new DestroyOnExit());

		// The camera, shaken through the rig it sits in, with the generators riding along.
		GameObject rig = obj("CameraRig");
		// The Shake lives on the rig, at the origin, so it moves the camera from outside without
		// touching the camera's own position.
		var camShake = add<Shake>(rig);
		camShake.testingWithHKeyEnabled = true;
		GameObject cameraObject = obj("Main Camera", rig, 3, 0);
		cameraObject.tag = "MainCamera";
		// The world position is set again because obj never sets z. The camera needs z = -10, and
		// x stays 3 since the rig is at the origin.
		cameraObject.transform.position = new Vector3(3, 0, -10);
		add<Camera>(cameraObject);
		var cameraController = add<CameraController>(cameraObject);
		GameObject ceiling = obj("Ceiling", cameraObject, 0, 4.5f);
		// The ceiling is a 20-wide trigger that travels 4.5 above the camera. Its solid twin
		// starts off and is the only collider given to TurnOnCollidersAfterTime.
		box(ceiling, 20, 0.5f, true);
		add<BouncePlayerDown>(ceiling);
		GameObject ceilingCollider = off(obj("CeilingCollider", ceiling));
		box(ceilingCollider, 20, 0.5f);
		add<TurnOnCollidersAfterTime>(ceiling).colliders = new Collider[] { ceilingCollider.GetComponent<BoxCollider>() };
		GameObject lights = obj("CeilingLights", null, 3, 4);
		// The lights are not under the camera, so FollowXPos tracks only the camera's x.
		add<FollowXPos>(lights).thingToFollow = cameraObject.transform;
		GameObject cameraShakeObject = obj("CameraShake", cameraObject, 0, 0);
		source(cameraShakeObject);
		add<CameraShake>(cameraShakeObject);
		GameObject cloud = obj("Cloud", null, 5, 4);
		var skyMover = add<SkyMover>(cloud);
		// Both cloud points are camera children at x = +8 and -8, y = 4, so they move with the
		// view.
		skyMover.cloudSpawnPoint = obj("CloudSpawnPoint", cameraObject, 8, 4).transform;
		skyMover.cloudMovePoint = obj("CloudMovePoint", cameraObject, -8, 4).transform;

		// The five spawning generators are camera children at x = 8 and start inactive. They are
		// all listed in TurnOnScoreBoard.generators further down. LevelGenerator, at (6, -1),
		// starts active.
		GameObject enemyGeneratorObject = off(obj("EnemyGenerator", cameraObject, 8, 0));
		var enemyGenerator = add<EnemyGenerator>(enemyGeneratorObject);
		GameObject kiddieGeneratorObject = off(obj("KiddieGenerator", cameraObject, 8, -0.5f));
		var kiddieGenerator = add<KiddieGenerator>(kiddieGeneratorObject);
		GameObject hamburgerGeneratorObject = off(obj("HamburgerGenerator", cameraObject, 8, 0));
		var hamburgerGenerator = add<HamburgerGenerator>(hamburgerGeneratorObject);
		// Only the hamburger generator gets a time and a y offset set here.
		hamburgerGenerator.timeToGenerateHamburger = 7f;
		hamburgerGenerator.yOffset = 0.5f;
		GameObject helmetGeneratorObject = off(obj("HelmetGenerator", cameraObject, 8, 0));
		var helmetGenerator = add<HelmetGenerator>(helmetGeneratorObject);
		GameObject rottenFoodGeneratorObject = off(obj("RottenFoodGenerator", cameraObject, 8, 0));
		var rottenFoodGenerator = add<RottenFoodGenerator>(rottenFoodGeneratorObject);
		GameObject levelGeneratorObject = obj("LevelGenerator", cameraObject, 6, -1);
		var levelGenerator = add<LevelGenerator>(levelGeneratorObject);
		// Locker and Poster form the BGprefabs array, and the other four are single fields. All
		// six are BG-layer assets.
		levelGenerator.BGprefabs = new[] { bgPrefab("Locker"), bgPrefab("Poster") };
		levelGenerator.TrophyCase = bgPrefab("TrophyCase");
		levelGenerator.VendingMachines = bgPrefab("VendingMachines");
		levelGenerator.SpacePoster = bgPrefab("SpacePoster");
		levelGenerator.Bicycle = bgPrefab("Bicycle");

		// What the generators make.
		GameObject paperAirplane = airplane("PaperAirplane", "paper");
		GameObject chickenAirplane = airplane("Chicken", "chicken");
		GameObject footballAirplane = airplane("Football", "football");
		GameObject basketball = spawnable("Basketball", "basketball");
		add<Basketball>(basketball);
		add<Rigidbody>(basketball);
		add<SphereCollider>(basketball);
		// Engine.Asset is called after every part is added, as in the builder methods.
		Engine.Asset(basketball);
		GameObject bully2 = bully("Bully2");
		// The order is paper airplane, Bully1, basketball, Bully2, and BlackKid1 is the same
		// Bully2 object. The chicken and football airplanes reach the game only as heroes' first
		// enemies.
		enemyGenerator.EnemyPrefabs = new[] { paperAirplane, bully("Bully1"), basketball, bully2 };
		enemyGenerator.BlackKid1 = bully2;
		kiddieGenerator.kiddies = new[] { kid("Kid1"), kid("Kid2") };
		// This generator stands outside the camera, at (7, -0.5), and uses the KiddieGenerator's
		// kids.
		add<SingularKidGenerator>(obj("SingularKidGenerator", null, 7, -0.5f)).kiddieGenerator = kiddieGenerator;
		GameObject hamburger = powerUp("Hamburger", PowerUp.PowerUpType.Hamburger);
		// Each power-up generator gets its own inactive power-up. Only the hamburger adds a
		// particle display and a Particles child.
		add<hamburgParticlesDisplayManager>(hamburger);
		add<ParticleRenderer>(obj("Particles", hamburger));
		hamburgerGenerator.Hamburger = hamburger;
		helmetGenerator.HelmetPowerUp = powerUp("HelmetPowerUp", PowerUp.PowerUpType.Helmet);
		rottenFoodGenerator.RottenFoodPowerUp = powerUp("RottenFood", PowerUp.PowerUpType.RottenFood);
		GameObject glasses = spawnable("Glasses");
		add<Rigidbody>(glasses);
		box(glasses, 0.3f, 0.1f);
		// The glasses use magnitude 150 and angularSpeedRange 10, while the helmet prop sets only
		// magnitude 100. Each hero holds both assets.
		add<AddForceOnStart>(glasses).angularSpeedRange = 10f;
		glasses.GetComponent<AddForceOnStart>().magnitude = 150f;
		add<AddExtraFallForce>(glasses);
		add<PlayGlassesHitGroundSound>(glasses);
		Engine.Asset(glasses);
		GameObject helmetProp = spawnable("HelmetProp");
		add<Rigidbody>(helmetProp);
		box(helmetProp, 0.4f, 0.3f);
		add<AddForceOnStart>(helmetProp).magnitude = 100f;
		add<AddExtraFallForce>(helmetProp);
		Engine.Asset(helmetProp);
		GameObject propParent = obj("PropParent");
		// Every hero's propParent is this one object.
		add<PurgeChildren>(propParent);

		// The screen: title, prompts, score boards.
		GameObject tapPrompt = obj("TapToStart", null, 5, 1);
		GameObject turnUpSound = obj("TurnUpSound", null, 3, -2.5f);
		add<PlayedOnce>(turnUpSound);
		// Both eye objects are inactive teacher children, and only the front one holds the rig's
		// Shake.
		GameObject bulgingEyesBack = off(obj("BulgingEyesBack", teacher));
		GameObject bulgingEyesFront = off(obj("BulgingEyesFront", teacher));
		add<ShakeScreenOnAwake>(bulgingEyesFront).camShake = camShake;

		// The main canvas is 1080×1920, and children use its local units, such as the score at
		// (540, 1750).
		GameObject canvas = ui("OriginalGangsterStomachPukingCanvas", null, 0, 0, 1080, 1920);
		add<GraphicRaycaster>(canvas);
		GameObject score = ui("Score", canvas, 540, 1750);
		add<Text>(score).text = "0";
		var scoreManager = add<ScoreManager>(score);
		// This Animator is the "scoreboard" driven by Vomit, the heroes and TurnOnScoreBoard, and
		// it starts Hidden.
		var scoreboard = anim(score, "Hidden", "FadeIn>Shown", "FlickerScore>Flicker", "Reset>Shown");
		GameObject scoreShadow = ui("ScoreShadow", score);
		add<Text>(scoreShadow);
		add<ParentScoreFollower>(scoreShadow).parentText = score.GetComponent<Text>();
		GameObject scoreFlicker = ui("ScoreFlicker", score);
		add<Text>(scoreFlicker);
		var flickerHelper = add<FlickerHelper>(scoreFlicker);
		flickerHelper.mainFlicker = score.GetComponent<Text>();
		flickerHelper.scoreManager = scoreManager;
		GameObject glow = ui("ScoreBoardGlow", score);
		var scoreBoardGlow = anim(glow, "Off", "Glow>Glow", "Reset>Off");
		// FlickerWithScore is attached to the glow's Glow state, and Reset returns the glow to
		// Off.
		scoreBoardGlow.runtimeAnimatorController.On("Glow", new FlickerWithScore());
		GameObject topScoreBoard = ui("TopScoreBoard", canvas, 540, 1400);
		var topScoreAnimator = anim(topScoreBoard, "Hidden", "SlideIn>SlideIn", "Reset>Hidden");
		GameObject topScoreText = ui("TopScoreText", topScoreBoard);
		add<Text>(topScoreText).text = "0";
		// GreenTopScore and NewTopScoreBurst start inactive inside the top score board.
		GameObject greenTopScore = off(ui("GreenTopScore", topScoreBoard));
		GameObject newTopScoreBurst = off(ui("NewTopScoreBurst", topScoreBoard));
		anim(newTopScoreBurst, "Burst", "Reset>Burst").runtimeAnimatorController.On("Burst", new PlayNewTopScoreSound());
		// The burst points at the death song source.
		add<DisableAudioSourceOnEnable>(newTopScoreBurst).theAudioSourceToDisable = deathSongPlayer;
		var newScoreFX = add<CallInTheFuckingNewScoreFX>(topScoreBoard);
		newScoreFX.scoreManager = scoreManager;
		newScoreFX.newTopScoreBurstFX = newTopScoreBurst;
		// A single ScoreManager is shared by the settings, the helmet, rotten-food and enemy
		// generators, the banners, the flicker helper and every hero.
		scoreManager.saveLoadManager = saveLoadManager;
		scoreManager.topScoreText = topScoreText.GetComponent<Text>();
		scoreManager.greenTopScoreImage = greenTopScore;
		settings.kiddieGenerator = kiddieGenerator;
		settings.scoreManager = scoreManager;
		helmetGenerator.vomitScore = scoreManager;
		rottenFoodGenerator.vomitScore = scoreManager;
		enemyGenerator.scoreManager = scoreManager;

		GameObject bannerParent = obj("Banners");
		var banners = add<ShowEarnedCharacterUnlockBanner>(bannerParent);
		banners.scoreManager = scoreManager;
		GameObject[] bannerObjects = new GameObject[3];
		string[] bannerNames = { "NewGirlBanner", "BigBoyBanner", "BallBreakerBanner" };
		for (int i = 0; i < 3; i++)
		{
			// All three banners start off at (540, 1100), and their Show state is attached to
			// PlayBannerUnlockSound. By index they are NewGirl, BigBoy and BallBreaker.
			bannerObjects[i] = off(ui(bannerNames[i], canvas, 540, 1100));
			anim(bannerObjects[i], "Show").runtimeAnimatorController.On("Show", new PlayBannerUnlockSound());
		}
		banners.newGirlBanner = bannerObjects[0];
		banners.bigBoyBanner = bannerObjects[1];
		banners.ballBreakerBanner = bannerObjects[2];

		// The start menu and the how-to-play canvas.
		var tapToStart = add<TapToStartGame>(obj("TapToStartGame"));
		GameObject howToPlayButton = ui("HowToPlayButton", canvas, 200, 300, 300, 150);
		anim(howToPlayButton, "Idle", "Press>Pressed", "FadeOut>Gone");
		GameObject characterSelectButton = ui("CharacterSelectButton", canvas, 880, 300, 300, 150);
		// Only the character select button has the NewCharacter>Blinking transition.
		anim(characterSelectButton, "Idle", "Press>Pressed", "FadeOut>Gone", "NewCharacter>Blinking");
		add<SendToBlinkingIfEarnedNewCharacter>(characterSelectButton);
		// The how-to-play canvas is a separate root that starts off, and its intro child carries
		// DestroyOnDisable.
		GameObject howToPlayCanvas = off(ui("CanvasHowToPlay", null, 540, 960, 1080, 1920));
		add<GraphicRaycaster>(howToPlayCanvas);
		add<DestroyOnDisable>(ui("HowToPlayIntro", howToPlayCanvas));
		add<ButtonHowToPlay>(howToPlayButton).canvasHowToPlay = howToPlayCanvas;
		var back = add<BackButtonHowToPlay>(ui("BackButtonHowToPlay", howToPlayCanvas, 100, 100));
		back.canvasHowToPlay = howToPlayCanvas;
		// The back button holds both the how-to-play canvas and the main canvas.
		back.OriginalGangsterStomachPukingCanvas = canvas;

		// The game-over buttons.
		GameObject retryButton = off(ui("RetryButton", canvas, 540, 700));
		anim(retryButton, "Idle", "Press>Pressed");
		source(retryButton, clip("retry", 1f));
		var retry = add<RetryButton>(retryButton);
		GameObject continueButton = off(ui("ContinueButton", canvas, 540, 550));
		add<ContinueButton>(continueButton).deathMusic = deathSongPlayer;
		GameObject rateButton = off(ui("RateGameButton", canvas, 540, 400));
		source(rateButton, clip("rate", 1f));
		add<RateGameButton>(rateButton);
		GameObject leaderboardsButton = off(ui("LeaderboardsButton", canvas, 800, 400));
		add<LeaderboardsButton>(leaderboardsButton);
		GameObject aboutButton = off(ui("AboutButton", canvas, 280, 400));
		var about = add<ButtonAbout>(aboutButton);
		GameObject tipButton = ui("TipButton", canvas, 280, 250);
		add<EventTrigger>(tipButton);
		// Each buy button's failure message is an inactive child of that button.
		add<Buy1DollarTipButton>(tipButton).purchaseFailedDebugMsg = off(ui("TipFailedMsg", tipButton));
		GameObject noAdsButton = ui("NoAdsButton", canvas, 800, 250);
		add<EventTrigger>(noAdsButton);
		var noAds = add<BuyNoAdsButton>(noAdsButton);
		noAds.purchaseFailedDebugMsg = off(ui("NoAdsFailedMsg", noAdsButton));
		noAds.chartboostManager = chartboost;
		GameObject shareButton = ui("ShareButton", canvas, 540, 250);
		add<EventTrigger>(shareButton);
		add<HideAndBlockClicks>(shareButton);
		var darkPattern = add<DarkPattern>(obj("DarkPattern"));
		// DarkPattern holds the ad manager object, the save manager and the rate, retry and
		// continue buttons, and the retry button points back at it.
		darkPattern.BB_chartboost = chartboost;
		darkPattern.saveLoadManager = saveLoadManager;
		darkPattern.rateButton = rateButton;
		darkPattern.retryButton = retryButton;
		darkPattern.continueButton = continueButton;
		retry.darkPattern = darkPattern;

		// The about canvas and its links.
		GameObject aboutCanvas = off(ui("AboutCanvas", null, 540, 960, 1080, 1920));
		add<GraphicRaycaster>(aboutCanvas);
		// The about canvas starts off and holds the death song source as musicSource.
		add<TurnDownMusicWhileEnabled>(aboutCanvas).musicSource = deathSongPlayer;
		GameObject aboutPanel = ui("AboutPanel", aboutCanvas);
		about.canvases = new[] { canvas };
		about.fgCanvas = aboutCanvas;
		about.buttonsToHide = new[] { retryButton, rateButton, leaderboardsButton, aboutButton, tipButton };
		var ugh = add<ughWeGetItButton>(ui("UghWeGetItButton", aboutPanel, 0, -600));
		// The same array instances are assigned, not copies, so both buttons see any change to
		// their elements.
		ugh.canvases = about.canvases;
		ugh.buttonsToUnhide = about.buttonsToHide;
		string[] links = { "TwitterLink", "InstagramLink", "FacebookLink", "WebsiteLink" };
		GameObject[] linkObjects = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The links sit at x = -300, -100, 100 and 300. Each gets the platform value numbered
			// i, so the names in links only name the objects, and only index 3 gets a URL as its
			// profileName.
			linkObjects[i] = ui(links[i], aboutPanel, -300 + 200 * i, 0);
			var link = add<OpenSocialMediaApp>(linkObjects[i]);
			link.socialMediaPlatform = (OpenSocialMediaApp.SocialMediaPlatform)i;
			link.profileName = i == 3 ? "https://example.com/" : "schoolpuker";
		}
		// The Instagram link holds the Facebook link's RectTransform.
		add<SwitchMyPositionWith>(linkObjects[1]).whoToSwitch = (RectTransform)linkObjects[2].transform;
		// The badge is built inside the about panel, but its DestroyIfNotiOS lives on a separate
		// root object.
		add<DestroyIfNotiOS>(obj("iOSOnly")).thingToDestroy = ui("GameCenterBadge", aboutPanel, 0, 300);

		// The character-select canvas.
		GameObject selectCanvas = off(ui("CanvasCharacterSelect", null, 540, 960, 1080, 1920));
		add<GraphicRaycaster>(selectCanvas);
		var menu = add<ButtonCharacterSelectMenu>(characterSelectButton);
		menu.canvasCharacterSelect = selectCanvas;
		GameObject arrow = ui("Arrow", selectCanvas, 0, 200);
		GameObject glowParent = ui("GlowAndTextParent", selectCanvas, 0, -200);
		GameObject confirmObject = ui("ConfirmButton", selectCanvas, 0, -600);
		anim(confirmObject, "Idle", "Press>Pressed");
		var confirm = add<ConfirmCharacterSelectButton>(confirmObject);
		confirm.canvasCharacterSelectMenu = selectCanvas;
		confirm.OriginalGangsterStomachPukingCanvas = canvas;
		add<BackOutOfCharacterSelection>(ui("BackButton", selectCanvas, -400, -600)).confirmCharacterSelectButton = confirm;
		// The unlock-all button is built in every run of Level1.
		add<UnlockAllCharactersButtonTESTING>(ui("UnlockAllButton", selectCanvas, 400, -800));
		GameObject restoreButton = ui("RestoreIAPButton", selectCanvas, 400, -600);
		add<RestoreIAP_Button>(restoreButton);
		// The no-ads button and SyncIAP share this restore button.
		noAds.restoreIAP_Button = restoreButton;
		GameObject buttons = ui("CharacterButtons", selectCanvas);
		GameObject unlockButtons = ui("UnlockButtons", selectCanvas);
		// Both hidden buy buttons start off at the same spot, (0, -400).
		GameObject buyFatKidObject = off(ui("BuyFatKidButton", selectCanvas, 0, -400));
		GameObject buyFootballKidObject = off(ui("BuyFootballKidButton", selectCanvas, 0, -400));
		string[] names = { "MainKid", "NewGirl", "FatKid", "FootballKid" };
		var characterButtons = new PressCharacterButton[4];
		var unlockCharacterButtons = new UnlockCharacterButton[4];
		var glows = new GameObject[4];
		var lockedGlows = new GameObject[4];
		// Buttons sit at x = -450, -150, 150 and 450, and index i is also cast to
		// SetCharacter.Character.
		for (int i = 0; i < 4; i++)
		{
			glows[i] = off(ui(names[i] + "Glow", glowParent));
			GameObject button = character(names[i] + "Button", buttons, -450 + 300 * i, (SetCharacter.Character)i);
			characterButtons[i] = button.GetComponent<PressCharacterButton>();
			characterButtons[i].theArrow = (RectTransform)arrow.transform;
			characterButtons[i].glowAndTextParent = glowParent;
			characterButtons[i].glowAndText = glows[i];
			characterButtons[i].unityIAP_QBBuyButton = buyFootballKidObject;
			characterButtons[i].unityIAP_FatKidBuyButton = buyFatKidObject;
			characterButtons[i].confirmCharacterSelectButton = confirm;
			// MainKid, at index 0, stays active and gets no unlock button or locked glow, so those
			// array slots stay null. Each other character's button starts off, with an unlock
			// button at the same x.
			if (i == 0) continue;
			button.SetActive(false);
			lockedGlows[i] = off(ui(names[i] + "LockedGlow", glowParent));
			GameObject unlock = ui("Unlock" + names[i] + "Button", unlockButtons, -450 + 300 * i, 0, 150, 150);
			anim(unlock, "Idle", "Press>Pressed", "Deselect>Idle");
			var u = unlockCharacterButtons[i] = add<UnlockCharacterButton>(unlock);
			u.theArrow = (RectTransform)arrow.transform;
			u.glowAndTextParent = glowParent;
			u.glowAndText = lockedGlows[i];
			// FatKid and FootballKid get their buy button, and NewGirl gets null.
			u.unityIAP_CharacterBuyButton = i == 2 ? buyFatKidObject : i == 3 ? buyFootballKidObject : null;
			u.unityIAP_QBBuyButton = buyFootballKidObject;
			u.unityIAP_FatKidBuyButton = buyFatKidObject;
			u.confirmCharacterSelectButton = confirm;
			u.regCharacterBtnParent = buttons.transform;
		}
		menu.characterButtons = characterButtons;
		var fx = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Two effects per lockable character: i / 2 picks NewGirl, FatKid or FootballKid, and
			// i % 2 picks FX1 or FX2, so i = 3 gives "FatKidUnlockFX2". Even effects play the
			// unlocking sound on Burst, and odd ones get an inactive UnlockBurst child to
			// activate.
			fx[i] = off(ui(names[1 + i / 2] + "UnlockFX" + (1 + i % 2), selectCanvas));
			if (i % 2 == 0) anim(fx[i], "Burst").runtimeAnimatorController.On("Burst", new PlayUnlockingSound());
			else
			{
				GameObject burst = off(ui(names[1 + i / 2] + "UnlockBurst", fx[i]));
				anim(burst, "Burst", "Reset>Burst");
				add<ActivateGameObjectOnEnable>(fx[i]).unlockBurstFX = burst;
			}
		}
		menu.newGirlUnlockFX1 = fx[0];
		menu.newGirlUnlockFX2 = fx[1];
		// The thiccBoy fields receive the FatKid effects.
		menu.thiccBoyUnlockFX1 = fx[2];
		menu.thiccBoyUnlockFX2 = fx[3];
		menu.footballKidUnlockFX1 = fx[4];
		menu.footballKidUnlockFX2 = fx[5];
		var buyFatKid = add<BuyFatKidButton>(buyFatKidObject);
		buyFatKid.saveLoadManager = saveLoadManager;
		buyFatKid.fatKidButton = characterButtons[2];
		buyFatKid.unlockFatKidButton = unlockCharacterButtons[2];
		buyFatKid.lockedGlowAndText = lockedGlows[2];
		buyFatKid.unlockedGlowAndText = glows[2];
		buyFatKid.confirmCharacterSelectButton = confirm;
		// Each buy script gets its character's index 2 or 3 button, unlock button, glows and
		// effect pair.
		buyFatKid.unlockFX = new[] { fx[2], fx[3] };
		var buyFootballKid = add<BuyFootballKid>(buyFootballKidObject);
		buyFootballKid.saveLoadManager = saveLoadManager;
		buyFootballKid.footballKidButton = characterButtons[3];
		buyFootballKid.unlockFootballKidButton = unlockCharacterButtons[3];
		buyFootballKid.lockedGlowAndText = lockedGlows[3];
		buyFootballKid.unlockedGlowAndText = glows[3];
		buyFootballKid.confirmCharacterSelectButton = confirm;
		buyFootballKid.unlockFX = new[] { fx[4], fx[5] };
		// ScoreManager holds only the three lockable characters' buttons.
		scoreManager.newGirlButton = characterButtons[1];
		scoreManager.fatKidButton = characterButtons[2];
		scoreManager.footballKidButton = characterButtons[3];
		scoreManager.unlockNewGirlButton = unlockCharacterButtons[1];
		scoreManager.unlockFatKidButton = unlockCharacterButtons[2];
		scoreManager.unlockFootballKidButton = unlockCharacterButtons[3];

		sync.saveLoadManager = saveLoadManager;
		sync.noAdsButton = noAdsButton;
		sync.restoreIAP_Button = restoreButton;
		// SyncIAP, unlike ScoreManager, also holds the MainKid button.
		sync.mainCharacterButton = characterButtons[0];
		sync.newGirlButton = characterButtons[1];
		sync.fatKidButton = characterButtons[2];
		sync.footballKidButton = characterButtons[3];
		sync.unlockNewGirlButton = unlockCharacterButtons[1];
		sync.unlockFatKidButton = unlockCharacterButtons[2];
		sync.unlockFootballKidButton = unlockCharacterButtons[3];
		sync.confirmCharacterSelectButton = confirm;

		// The stomach and the four heroes.
		GameObject stomach = ui("Stomach", canvas, 980, 1700, 100, 200);
		var stomachShaker = add<StomachShaker>(stomach);
		stomachShaker.ampStomachToShake = 0.5f;
		// The stomach's own Shake is the only entry in thingsToShake, and the hero loop fills the
		// four stomachThingsToShake slots.
		stomachShaker.thingsToShake = new[] { add<Shake>(stomach) };
		stomachShaker.stomachThingsToShake = new Shake[4];
		var turnOnScoreBoard = add<TurnOnScoreBoard>(obj("TurnOnScoreBoard", null, 2, 0));
		// This 1×4 trigger at x = 2 holds the scoreboard Animator and the five inactive
		// generators.
		box(turnOnScoreBoard.gameObject, 1, 4, true);
		turnOnScoreBoard.scoreBoard = scoreboard;
		turnOnScoreBoard.generators = new[] { enemyGeneratorObject, kiddieGeneratorObject, hamburgerGeneratorObject, helmetGeneratorObject, rottenFoodGeneratorObject };
		tapToStart.howToPlayButton = howToPlayButton;
		tapToStart.characterSelectButton = characterSelectButton;
		tapToStart.howToPlayCanvas = howToPlayCanvas;
		tapToStart.characterSelectCanvas = selectCanvas;
		// Both canvas fields get the same character select canvas.
		tapToStart.charSelectCanvas = selectCanvas;
		tapToStart.fatKidHiddenIAPbutton = buyFatKidObject;
		tapToStart.ballbreakerHiddenIAPbutton = buyFootballKidObject;
		tapToStart.turnOnScoreBoard = turnOnScoreBoard;

		var setCharacter = add<SetCharacter>(obj("SetCharacter"));
		confirm.setCharacter = setCharacter;
		var heroes = new Hero[4];
		var fluids = new GameObject[4];
		// By hero index: MainKid and NewGirl start with the paper airplane, FatKid with the
		// chicken and FootballKid with the football.
		GameObject[] firstEnemies = { paperAirplane, paperAirplane, chickenAirplane, footballAirplane };
		for (int i = 0; i < 4; i++)
		{
			fluids[i] = off(ui(names[i] + "StomachFluid", stomach));
			stomachShaker.stomachThingsToShake[i] = add<Shake>(ui(names[i] + "StomachHolder", stomach));
			// Each fluid starts off and moves under its own shaking StomachHolder, keeping local
			// (0, 0).
			fluids[i].transform.SetParent(stomachShaker.stomachThingsToShake[i].transform, false);
			// All four heroes are built active at the same spot, (0, -0.4), and tagged Player.
			GameObject heroObject = obj(names[i], null, 0, -0.4f);
			heroObject.tag = "Player";
			var hero = heroes[i] = add<Hero>(heroObject);
			// Freezing z and every rotation keeps each hero upright in the x–y plane.
			add<Rigidbody>(heroObject).constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			box(heroObject, 0.6f, 1.2f);
			anim(heroObject, "HeroSick", "Run>Run", "isDead>Dead", "Reset>Dizzy");
			source(heroObject, clip(names[i] + "Running", 0.5f));
			add<SpriteRenderer>(heroObject);
			add<FlickerAlphaImpulse>(heroObject).enabled = false;
			// Only FootballKid, at index 3, gets PutOnHelmetOnStart.
			if (i == 3) add<PutOnHelmetOnStart>(heroObject);
			GameObject neck = obj("Neck", heroObject, 0.1f, 0.4f);
			add<Neck>(neck);
			// The neck sits at (0.1, 0.4) in the hero with the head 0.2 above it, and the neck's
			// Shake becomes hero.neckShake.
			hero.neckShake = add<Shake>(neck);
			GameObject head = obj("Head", neck, 0, 0.2f);
			add<SpriteRenderer>(head);
			anim(head, "Idle", "Chomp>Chomp");
			add<SetAlphaTo1>(head);
			add<FlickerAlphaImpulse>(head).enabled = false;
			GameObject vomitObject = off(obj("Vomit", head, 0.2f, 0));
			vomitObject.tag = "vomit";
			var vomit = add<Vomit>(vomitObject);
			// The vomit starts off, 0.2 ahead of the head and tagged vomit, and emits particles
			// along +x at speed 3.
			add<EllipsoidParticleEmitter>(vomitObject).localVelocity = new Vector3(3, 0, 0);
			add<ParticleRenderer>(vomitObject);
			vomit.vomitSplatAudioSource = source(obj("VomitSplatAudio", vomitObject));
			vomit.vomitNoiseAudioSource = source(obj("VomitNoiseAudio", vomitObject));
			vomit.uncontrollableSpewingSound = clip("uncontrollableSpewing", 6f);
			vomit.camShake = camShake;
			vomit.stomachShaker = stomachShaker;
			vomit.stomachFluid = fluids[i];
			vomit.neck = neck.transform;
			vomit.hero = hero;
			vomit.head = head;
			vomit.scoreboard = scoreboard;
			GameObject soundSphere = spawnable("SoundSphere");
			add<Rigidbody>(soundSphere);
			add<SphereCollider>(soundSphere).radius = 0.1f;
			add<SoundSphere>(soundSphere);
			// Each hero gets its own SoundSphere asset, so four are built.
			vomit.SoundSphere = Engine.Asset(soundSphere);
			GameObject helmetBurst = obj("HelmetBurstFX", heroObject);
			hero.helmetBurstFX = anim(helmetBurst, "Idle", "Burst>Burst");
			GameObject continueBurst = off(obj("ContinueBurstFX", heroObject));
			anim(continueBurst, "Burst").runtimeAnimatorController.On("Burst", new PlayRespawnSound());
			hero.continueBurstFX = continueBurst;
			hero.showEarnedCharacterUnlockBanner = banners;
			hero.floorSprite = sprite(names[i] + "Floor");
			hero.FirstEnemyPrefab = firstEnemies[i];
			hero.propParent = propParent;
			hero.PropLaunchableOnDeath = glasses;
			hero.PropHelmet = helmetProp;
			hero.cameraShake = camShake;
			hero.teacher = teacher.GetComponent<Animator>();
			hero.bulgingEyesBack = bulgingEyesBack;
			hero.bulgingEyesFront = bulgingEyesFront;
			hero.fingerTapSound = clip("fingerTap");
			hero.hamburgerGenerator = hamburgerGeneratorObject;
			hero.helmetGenerator = helmetGeneratorObject;
			hero.rottenFoodGenerator = rottenFoodGeneratorObject;
			hero.kiddieGenerator = kiddieGeneratorObject;
			hero.enemyGenerator = enemyGeneratorObject;
			hero.removeAdsButton = tipButton;
			hero.aboutButton = aboutButton;
			hero.leaderBoardsButton = leaderboardsButton;
			hero.scoreboard = scoreboard;
			hero.rateGameButton = rateButton;
			hero.topScoreBoard = topScoreAnimator;
			hero.gameCenter = gameCenter;
			hero.scoreManager = scoreManager;
			hero.scoreBoardGlow = scoreBoardGlow;
			hero.deathSongPlayer = deathSongPlayer;
			hero.deathSong = clip("deathSong", 8f);
			hero.theAudioPlayer = mainAudio;
			hero.ground = ground;
			hero.head = head;
			// Each hero gets a new PhysicsMaterial2D of its own.
			hero.heroSlideMaterial = new PhysicsMaterial2D();
			hero.vomit = vomitObject;
			hero.retryButton = retryButton;
			hero.continueButton = continueButton;
			hero.title = title.GetComponent<Animator>();
			hero.tapUIObject = tapPrompt;
			hero.emptyDesk = emptyDesk;
			hero.tapToStartGame = tapToStart;
		}
		// SetCharacter receives the heroes and fluids by the same index as names.
		setCharacter.MainKid = heroes[0];
		setCharacter.NewGirl = heroes[1];
		setCharacter.FatKid = heroes[2];
		setCharacter.FootballKid = heroes[3];
		setCharacter.MainKidStomachFluid = fluids[0];
		setCharacter.NewGirlStomachFluid = fluids[1];
		setCharacter.FatKidStomachFluid = fluids[2];
		setCharacter.FootballKidStomachFluid = fluids[3];
		setCharacter.tapToStartGame = tapToStart;
		setCharacter.helmetGenerator = helmetGenerator;
		setCharacter.floorScroller = floorScroller;
		setCharacter.bgScroller = bgScroller;
		setCharacter.enemyGen = enemyGenerator;
		setCharacter.saveLoadManager = saveLoadManager;
		tapToStart.setChar = setCharacter;
		// TapToStartGame and the camera controller both start with MainKid as their hero.
		tapToStart.hero = heroes[0];
		cameraController.ceiling = ceiling.transform;
		cameraController.turnUpSound = turnUpSound;
		cameraController.tapToStart = tapPrompt;
		cameraController.titleHover = title;
		cameraController.hero = heroes[0].gameObject;

		GameObject screenshot = obj("GUITest");
		var guiTest = add<GUITest>(screenshot);
		guiTest.vomitScore = score;
		guiTest.testSprite = obj("HighScoreSprite");
		// The SpriteRenderer is added to the HighScoreSprite object after it is assigned to
		// testSprite.
		add<SpriteRenderer>(guiTest.testSprite);
	}
}
