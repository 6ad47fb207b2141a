/*
 * Plays a built level, a GamePlayController with its buttons and one rifle soldier, through
 * clicks, key holds and damage messages. The tests check pausing, level loading, weapon and
 * capture forwarding, health, game over and the enemies' behavior. The constructor sets the sound
 * preference, the loaded level index and the level name before building. LeavingTheLevel's
 * expected loads depend on that index and name. An Inbox on the ads object records the ad messages
 * each action sends.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The example's level: the GamePlayController with its buttons, and one rifle soldier.
/// </summary>
public class GameTests : SceneTest
{
	GamePlayController game;
	EnemyController soldier;
	Inbox ads;

	public GameTests()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Application.loadedLevel = 2;
		Application.loadedLevelName = "Stage1 Level2 Scene";
		game = Level.Build();
		soldier = Level.AddSoldier();
		ads = game.ourAds.AddComponent<Inbox>();
		// One frame lets the built objects run their start-up before any test acts.
		Host.Frame();
	}

	[Fact]
	public void PauseAndResumeButtons()
	{
		game.pauseButton.SendMessage("OnClick");
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.pausePanel.activeSelf);
		game.resumeButton.SendMessage("OnClick");
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.pausePanel.activeSelf);
		// Pausing sends two ad messages and resuming sends one, in this order.
		Assert.Equal(new[] { "ShowAdmobBanner", "ShowHeyZap", "HideAdmobBanner" }, ads.got);
		// Each button click plays one sound.
		Assert.Equal(2, game.audio.played.Count);
	}

	[Fact]
	public void EscapeTogglesPauseAtMostOncePerTwoSeconds()
	{
		// 100 frames of 0.02 s give 2 s before Escape, so the first press is accepted.
		Host.Frame(0.02f, 100);
		Host.Hold(KeyCode.Escape, true);
		Host.Frame();
		Assert.True(game.pausePanel.activeSelf);
		// While Escape is held, 95 frames (1.9 s) are still inside the 2 s gap, so the panel stays
		// up.
		Host.Frame(0.02f, 95);
		Assert.True(game.pausePanel.activeSelf);
		// Ten more frames take the gap past 2 s. The held key then resumes, even though timeScale
		// was 0 the whole time.
		Host.Frame(0.02f, 10);
		Assert.False(game.pausePanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void EscapeIsRefusedAfterGameOverAndDuringLevelUp(bool gameOver)
	{
		if (gameOver)
		{
			// 100 damage ends the game; the other case kills the level's only soldier, completing
			// the level.
			game.gameObject.SendMessage("Player1Damaged", 100f);
		}
		else
		{
			GameObject.Find("Head").SendMessage("GetDamage");
		}
		Host.Frame(0.02f, 100);
		Host.Hold(KeyCode.Escape, true);
		Host.Frame(0.02f, 150);
		Assert.False(game.pausePanel.activeSelf);
		// Time stays stopped at 0 because both end states refuse the pause toggle.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LeavingTheLevel()
	{
		game.replayButton.SendMessage("OnClick");
		game.retryLevelButton.SendMessage("OnClick");
		game.mainMenuFromLosePanel.SendMessage("OnClick");
		game.homeMissionButton.SendMessage("OnClick");
		game.nextLevelButton.SendMessage("OnClick");
		Application.loadedLevelName = "Stage1 Level1 Scene";
		game.nextLevelButton.SendMessage("OnClick");
		Application.loadedLevelName = "Bonus Scene";
		game.nextmissionButton.SendMessage("OnClick");
		// Only LoadLevel lines are kept, and their order must match the clicks. Replay and retry
		// reload index 2, and next level moves from Level2 to Level3.
		Assert.Equal(new[] { "LoadLevel 2", "LoadLevel 2", "LoadLevel 0", "LoadLevel 0", "LoadLevel Stage1 Level3 Scene", "LoadLevel Stage1 Level2 Scene" },
			Host.log.FindAll(line => line.StartsWith("LoadLevel")));
	}

	[Fact]
	public void WeaponButtonsReachTheWeaponManager()
	{
		Inbox weapon = GameObject.FindGameObjectWithTag("WeaponManager").AddComponent<Inbox>();
		// Pressing and releasing the shoot button are two separate messages: Shoot, then
		// StopShoot.
		game.shootButton.SendMessage("OnPress", true);
		game.shootButton.SendMessage("OnPress", false);
		game.changeWeaponButton.SendMessage("OnClick");
		game.zoomButton.SendMessage("OnClick");
		Assert.Equal(new[] { "Shoot", "StopShoot", "ChangeWeapon", "Zoom" }, weapon.got);
	}

	[Fact]
	public void CaptureButtonNumbersItsScreenshots()
	{
		game.ImageCaptureButton.SendMessage("OnClick");
		game.ImageCaptureButton.SendMessage("OnClick");
		// Each click numbers its file from a counter starting at 0.
		Assert.Equal(new[] { "CaptureScreenshot Image0 4", "CaptureScreenshot Image1 4" },
			Host.log.FindAll(line => line.StartsWith("CaptureScreenshot")));
	}

	[Fact]
	public void DamageBlinksBelow75AndEndsTheGameAtZero()
	{
		game.gameObject.SendMessage("Player1Damaged", 30f);
		Host.Frame(0.02f, 30);
		// 30 damage out of 100 leaves 70, shown as 0.7, which is below 75, so both blink sprites
		// are expected visible.
		Assert.Equal(0.7f, game.player1DamageBar.sliderValue, 4);
		Assert.True(game.blinkObject[0].GetComponent<BlinkSprite>().thisSprite.activeSelf);
		Assert.True(game.blinkPlayer.GetComponent<BlinkSprite>().thisSprite.activeSelf);
		// A further 70 damage takes health to 0, ending the game after a few frames.
		game.gameObject.SendMessage("Player1Damaged", 70f);
		Host.Frame(0.02f, 5);
		Assert.True(game.gameOverPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "ShowAdmobInter", "ShowAdmobBanner" }, ads.got);
		Assert.Single(game.audio.played);
	}

	[Fact]
	public void HealthPickupRestoresHealthToAHundredAtMost()
	{
		var pickup = new GameObject("HealthPickup");
		pickup.AddComponent<RecieveHealth>();
		game.gameObject.SendMessage("Player1Damaged", 50f);
		pickup.SendMessage("AddHealth");
		Host.Frame();
		// 50 damage then a pickup must give a full bar of exactly 1, so health is capped at 100.
		Assert.Equal(1f, game.player1DamageBar.sliderValue);
		Assert.True(pickup == null);
	}

	[Fact]
	public void SoldierRunsFacesItsTargetFiresAndDies()
	{
		Animation animation = soldier.gameObject.GetComponent<Animation>();
		EnemyAnimationController postures = soldier.gameObject.GetComponent<EnemyAnimationController>();
		Assert.True(animation.IsPlaying("Run"));
		int flashes = 0;
		var seen = new HashSet<EnemyAnimationController.enemyState>();
		for (int i = 0; i < 600; i++)
		{
			Host.Frame();
			// A frame counts as a flash when the gun light is active after it.
			flashes += soldier.lightOfGun.activeSelf ? 1 : 0;
			seen.Add(postures.enemyPresentState);
		}
		int shots = soldier.audio.played.Count;
		Assert.True(shots >= 3);
		// Flash frames must equal shots, so each shot lights the gun for exactly one sampled
		// frame.
		Assert.Equal(shots, flashes);
		// Over the 600 frames the soldier is expected to use two different postures.
		Assert.Equal(2, seen.Count);
		Vector3 forward = soldier.transform.rotation * new Vector3(0, 0, 1);
		// −0.9487 is −3/√10, so the aim's horizontal x and z parts stand in a 1:3 ratio.
		Assert.Equal(-0.9487f, forward.z, 3);

		GameObject.Find("Head").SendMessage("GetDamage");
		Host.Frame();
		// The death animation is chosen by the posture the soldier died in.
		Assert.True(animation.IsPlaying(postures.enemyPresentState == EnemyAnimationController.enemyState.Sitting ? "Daying_squat" : "Daying_on_belt"));
		Host.Frame(0.02f, 200);
		// Dying adds exactly one sound after the last shot.
		Assert.Equal(shots + 1, soldier.audio.played.Count);
	}

	[Fact]
	public void KilledRifleTroopUnderBIsRemovedAndAParachuteSoldierIdles()
	{
		// A parent named B makes the killed rifle troop be destroyed within two frames.
		soldier.transform.parent = new GameObject("B").transform;
		var gunner = new GameObject("Marine_Troop_gun");
		gunner.transform.parent = new GameObject("Parachute").transform;
		gunner.AddComponent<Animation>();
		gunner.AddComponent<EnemyDamage>();
		Host.Frame();
		Assert.True(gunner.GetComponent<Animation>().IsPlaying("MG_IDLE"));
		GameObject.Find("Head").SendMessage("GetDamage");
		Host.Frame(0.02f, 2);
		Assert.True(soldier == null);
	}

	[Fact]
	public void TankDrivesInShootsPlayerOneAndDiesToOneRocket()
	{
		EnemyControllerTank tank = Level.AddTank();
		// After 380 frames (7.6 s) the tank must be within 5 units of its attack point and face
		// −z.
		Host.Frame(0.02f, 380);
		Assert.True(Vector3.Distance(tank.transform.position, tank.positionToAttack.transform.position) <= 5);
		Assert.Equal(-1, (tank.transform.rotation * new Vector3(0, 0, 1)).z, 3);
		// One shot costs 0.003 of the bar, taking it from 1 to 0.997.
		Assert.Equal(0.997f, game.player1DamageBar.sliderValue, 4);
		Host.Frame(0.02f, 155);
		// 155 frames later (3.1 s) a second shot leaves 0.994, with one sound per shot.
		Assert.Equal(0.994f, game.player1DamageBar.sliderValue, 4);
		Assert.Equal(2, tank.audio.played.Count);

		tank.gameObject.SendMessage("GetDamageByRocket");
		tank.gameObject.SendMessage("GetDamageByRocket");
		Host.Frame();
		// Two rockets leave the kill count at exactly 1; the tank is retagged and its fire object
		// shown.
		Assert.Equal(1, WaveController.TotalSoildersKilled);
		Assert.Equal("Wave1Killed", tank.tag);
		Assert.True(tank.fireOnDestroy.activeSelf);
	}
}
