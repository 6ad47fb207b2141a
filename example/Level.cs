/*
 * Builds a playable level in code by creating scene objects and wiring them into the scripts'
 * public fields. Build makes the game controller with its buttons, panels, health bar, blinkers
 * and wave controller, plus the WeaponManager, HeadShot and Player1Position objects. AddTank and
 * AddSoldier then add Wave1 enemies aimed at Player1Position. Build must run first, because both
 * enemy methods look Player1Position up with GameObject.Find, which gives null when no such object
 * exists. The private helpers make inactive objects, blinkers whose sprite starts hidden, and
 * points at y 0.
 */
using UnityEngine;

/// <summary>
/// Builds a small level in code, setting the fields that Unity's Inspector would set.
/// </summary>
public static class Level
{
	/// <summary>
	/// The GamePlayController with its buttons, panels, health bar and WaveController, and the
	/// WeaponManager, HeadShot and Player1Position objects around it.
	/// </summary>
	public static GamePlayController Build()
	{
		var game = new GameObject("GamePlayController") { tag = "GamePlayController" };
		game.AddComponent<AudioSource>();
		GamePlayController controller = game.AddComponent<GamePlayController>();
		controller.pauseButton = new GameObject("PauseButton");
		controller.resumeButton = new GameObject("ResumeButton");
		controller.replayButton = new GameObject("ReplayButton");
		controller.mainMenuButton = new GameObject("MainMenuButton");
		controller.changeWeaponButton = new GameObject("ChangeWeaponButton");
		controller.shootButton = new GameObject("ShootButton");
		controller.zoomButton = new GameObject("ZoomButton");
		controller.mainMenuFromLosePanel = new GameObject("MainMenuFromLosePanel");
		controller.mainMenuFromLevelUp = new GameObject("MainMenuFromLevelUp");
		controller.nextLevelButton = new GameObject("NextLevelButton");
		controller.retryLevelButton = new GameObject("RetryLevelButton");
		controller.nextmissionButton = new GameObject("NextMissionButton");
		controller.homeMissionButton = new GameObject("HomeMissionButton");
		controller.ImageCaptureButton = new GameObject("ImageCaptureButton");
		controller.pausePanel = new GameObject("PausePanel");
		// Starts inactive, so it stays hidden until a script calls SetActive(true) on it.
		controller.gameOverPanel = Hidden("GameOverPanel");
		controller.player1DamageBar = new GameObject("Player1DamageBar").AddComponent<UISlider>();
		// An array holding a single blinker; as with blinkPlayer, its sprite object starts hidden.
		controller.blinkObject = new[] { Blinking("Player1Blink") };
		controller.blinkPlayer = Blinking("PlayerBlink");
		controller.ourAds = new GameObject("OurAds");
		controller.waveController = new GameObject("WaveController").AddComponent<WaveController>();
		// Stays hidden until WaveController.Update finds the static kill count at or above the
		// number of Wave1 objects counted in its Start; it is then shown and timeScale drops to 0.
		controller.waveController.levelUpPanel = Hidden("LevelUpPanel");
		// These objects are not stored anywhere here; they exist so that tag and name lookups can
		// find them.
		new GameObject("WeaponManager") { tag = "WeaponManager" };
		new GameObject("HeadShot") { tag = "HeadShot" };
		new GameObject("Player1Position");
		return controller;
	}

	/// <summary>
	/// A Wave1 tank that drives from z 100 to within 5 of z 20 and shoots at Player1Position
	/// every 3 s.
	/// </summary>
	public static EnemyControllerTank AddTank()
	{
		// Tagged Wave1 so the WaveController counts it, but only if the tank exists before that
		// controller's Start runs on the first frame.
		var tank = new GameObject("Tank") { tag = "Wave1" };
		tank.AddComponent<Animation>();
		tank.AddComponent<AudioSource>();
		EnemyControllerTank controller = tank.AddComponent<EnemyControllerTank>();
		controller.startPosition = Point("TankStart", 0, 100);
		controller.positionToAttack = Point("TankAttack", 0, 20);
		controller.targetToLookAt = GameObject.Find("Player1Position");
		controller.timeToAttackAgain = 3;
		controller.lightOfGun = Hidden("TankGunLight");
		controller.fireOnDestroy = Hidden("TankFire");
		controller.audioClip = new AudioClip { name = "TankFire" };
		return controller;
	}

	/// <summary>
	/// A Wave1 rifle soldier that runs from z 60 to z 30, shoots every 2 s, and has a head part.
	/// </summary>
	public static EnemyController AddSoldier()
	{
		var soldier = new GameObject("Marine_Troop_rifle") { tag = "Wave1" };
		// At EnemyController's speed of 10, the soldier covers the 30 units from z 60 to z 30 in 3
		// s of game time, which is 150 frames of 0.02 s while timeScale is 1.
		soldier.transform.position = new Vector3(10, 0, 60);
		soldier.AddComponent<Animation>();
		EnemyController controller = soldier.AddComponent<EnemyController>();
		controller.positionToAttack = Point("SoldierAttack", 10, 30);
		controller.targetToLookAt = GameObject.Find("Player1Position");
		controller.timeToAttackAgain = 2;
		controller.lightOfGun = Hidden("SoldierGunLight");
		soldier.AddComponent<EnemyAnimationController>().audioClips = new[] { new AudioClip { name = "RifleFire" } };
		soldier.AddComponent<EnemyDamage>().killSound = new AudioClip { name = "Kill" };
		var head = new GameObject("Head") { tag = "EnemyHead" };
		head.transform.parent = soldier.transform;
		// The head is a child object with its own tag, and its ApplyDamageToRoot is given the
		// soldier's root object as the message target.
		head.AddComponent<ApplyDamageToRoot>().targetToSendMessage = soldier;
		return controller;
	}

	static GameObject Hidden(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Blinking(string name)
	{
		var go = new GameObject(name);
		// The sprite is named after its blinker, so PlayerBlink gets PlayerBlinkSprite, and it
		// starts inactive.
		go.AddComponent<BlinkSprite>().thisSprite = Hidden(name + "Sprite");
		return go;
	}

	static GameObject Point(string name, float x, float z)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}
}
