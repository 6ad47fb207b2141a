/*
 * Checks enemy damage, kill counting, wave completion, helicopter respawns, boat sinking, fall
 * deaths and the allied soldier's firing. A test soldier is a Wave1-tagged object with an
 * AudioSource and EnemyDamage. Hits reach it through body-part objects whose ApplyDamageToRoot
 * forwards the message. A kill retags the soldier Wave1Killed and adds to either WaveController's
 * or WaveControllerStatic's static count. Which count is used follows the loaded level name the
 * test sets.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
	GameObject headShot;

	public EnemyTests()
	{
		// This runs after SceneTest's constructor has reset the scene, so the head-shot object
		// survives into every test.
		headShot = new GameObject("HeadShot") { tag = "HeadShot" };
	}

	static EnemyDamage Soldier()
	{
		var soldier = new GameObject("Marine_Troop_rifle") { tag = "Wave1" };
		soldier.AddComponent<AudioSource>();
		return soldier.AddComponent<EnemyDamage>();
	}

	static GameObject Part(EnemyDamage soldier, string tag)
	{
		var part = new GameObject(tag) { tag = tag };
		// The part forwards the hit message to the soldier, as a real body collider would.
		part.AddComponent<ApplyDamageToRoot>().targetToSendMessage = soldier.gameObject;
		return part;
	}

	static void Hit(EnemyDamage soldier, string part, string message, int hitsToKill)
	{
		GameObject go = Part(soldier, part);
		for (int i = 0; i < hitsToKill; i++)
		{
			// Checking before each message proves the soldier dies on exactly the hitsToKill-th
			// hit, not earlier.
			Assert.False(soldier.KilledStatusOfEnemy);
			go.SendMessage(message);
		}
		Assert.True(soldier.KilledStatusOfEnemy);
		Assert.Equal("Wave1Killed", soldier.tag);
		// A kill plays exactly one sound.
		Assert.Single(soldier.audio.played);
	}

	[Fact]
	public void HitsKillByThePartTheyStrike()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Inbox label = headShot.AddComponent<Inbox>();
		// Each part is tried on a fresh soldier, so the four kills counted below come from
		// separate enemies.
		EnemyDamage head = Soldier(), body = Soldier(), legs = Soldier(), rocket = Soldier();
		Host.Frame();
		Hit(head, "EnemyHead", "GetDamage", 1);
		Hit(body, "EnemyBody", "GetDamage", 2);
		Hit(legs, "EnemyLegsAndSolders", "GetDamage", 3);
		// One rocket kills even through a limb part, which takes three ordinary hits.
		Hit(rocket, "EnemyLegsAndSolders", "GetDamageByRocket", 1);
		Assert.Equal(4, WaveController.TotalSoildersKilled);
		// Only the head kill is expected to reach the head-shot label.
		Assert.Equal(new[] { "DisplayHeadShot" }, label.got);
	}

	[Fact]
	public void BodyAndLimbHitsShareHealthAndTheDeadTakeNoMore()
	{
		// With this scene name, kills are expected to count in WaveControllerStatic and leave
		// WaveController at 0.
		Application.loadedLevelName = "Stage1 Level5 Scene";
		EnemyDamage soldier = Soldier();
		Host.Frame();
		GameObject body = Part(soldier, "EnemyBody"), legs = Part(soldier, "EnemyLegsAndSolders");
		body.SendMessage("GetDamage");
		// One body hit and one limb hit leave the soldier alive; the next limb hit kills it.
		// Damage from different parts therefore adds up.
		legs.SendMessage("GetDamage");
		Assert.False(soldier.KilledStatusOfEnemy);
		legs.SendMessage("GetDamage");
		Assert.True(soldier.KilledStatusOfEnemy);
		// Further hits on a dead soldier, even a rocket or a head shot, must not raise the kill
		// count above 1.
		body.SendMessage("GetDamageByRocket");
		Part(soldier, "EnemyHead").SendMessage("GetDamage");
		Assert.Equal(1, WaveControllerStatic.TotalSoildersKilled);
		Assert.Equal(0, WaveController.TotalSoildersKilled);
	}

	[Fact]
	public void LevelCompletesWhenEveryWave1EnemyIsKilled()
	{
		var waves = new GameObject("WaveController").AddComponent<WaveController>();
		waves.levelUpPanel = new GameObject("LevelUpPanel");
		waves.levelUpPanel.SetActive(false);
		// The kill count is preset to 5 before the two kills; completion is then judged after each
		// frame.
		WaveController.TotalSoildersKilled = 5;
		EnemyDamage first = Soldier(), second = Soldier();
		Host.Frame();
		Part(first, "EnemyHead").SendMessage("GetDamage");
		Host.Frame();
		// One Wave1 soldier is still alive, so the level is not complete yet.
		Assert.False(waves.levelup);
		Part(second, "EnemyHead").SendMessage("GetDamage");
		Host.Frame();
		// Completion shows the level-up panel and stops time.
		Assert.True(waves.levelup);
		Assert.True(waves.levelUpPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	static GameObject Helicopter(string name)
	{
		var helicopter = new GameObject(name);
		// The soldier is a Wave1-tagged child that the helicopter's enemy field points at.
		var soldier = new GameObject(name + "Soldier") { tag = "Wave1" };
		soldier.transform.parent = helicopter.transform;
		soldier.AddComponent<EnemyDamage>();
		helicopter.AddComponent<HeliEnemyCont>().enemy = soldier;
		return Host.MakePrefab(helicopter);
	}

	[Fact]
	public void ChoppersKeepFourSlotsAndReplaceOnlyKilledSoldiers()
	{
		Application.loadedLevelName = "Stage1 Level5 Scene";
		var choppers = new GameObject("Choppers").AddComponent<EnemyChopperController>();
		choppers.enemyLeftPrefab = Helicopter("Left");
		choppers.enemyLeftPrefab1 = Helicopter("Left1");
		choppers.enemyRightPrefab = Helicopter("Right");
		choppers.enemyRightPrefab1 = Helicopter("Right1");
		// After 102 frames of 0.02 s, one soldier per prefab is expected: four created and four
		// alive.
		Host.Frame(0.02f, 102);
		Assert.Equal(4, WaveControllerStatic.TotalSoildersCreated);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Wave1").Length);
		GameObject killed = choppers.enemyLeft;
		Assert.Equal("Left(Clone)", killed.transform.parent.name);
		killed.SendMessage("GetDamage");
		// Within 200 frames the killed soldier must be destroyed and its slot refilled from the
		// Left prefab. That makes five created while four stay alive.
		Host.Frame(0.02f, 200);
		Assert.True(killed == null);
		Assert.Equal("LeftSoldier", choppers.enemyLeft.name);
		Assert.Equal(5, WaveControllerStatic.TotalSoildersCreated);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Wave1").Length);
	}

	[Fact]
	public void BoatRunsInThenSinksOnceItsCrewIsKilled()
	{
		var boat = new GameObject("Boat");
		boat.AddComponent<Rigidbody>().useGravity = false;
		hoMove mover = boat.AddComponent<hoMove>();
		BoatTransformManager sinking = boat.AddComponent<BoatTransformManager>();
		// The sinking stage starts disabled and is expected to be enabled by the run component
		// once the boat arrives.
		sinking.enabled = false;
		BoatTransformFromStart run = boat.AddComponent<BoatTransformFromStart>();
		run.backwardPosition = Point(0, 5, 100);
		run.forwardPosition = Point(0, 5, 40);
		run.boatTransform = sinking;
		// The run component is handed itself as its own thisTransform.
		run.thisTransform = run;
		EnemyDamage[] crew = { Soldier(), Soldier(), Soldier() };
		sinking.eneDamg1 = crew[0];
		sinking.eneDamg2 = crew[1];
		sinking.eneDamg3 = crew[2];
		Host.Frame();
		// On the first frame the boat stands at the backward point, z = 100.
		Assert.True(boat.transform.position.z > 99);
		Host.Frame(0.02f, 250);
		// Within 250 frames the boat must come within 2 units of the forward point, and the run
		// component must hand over to sinking.
		Assert.True(Vector3.Distance(boat.transform.position, run.forwardPosition.transform.position) <= 2);
		Assert.True(sinking.enabled);
		Assert.False(run.enabled);
		crew[0].gameObject.SendMessage("GetDamage");
		crew[1].gameObject.SendMessage("GetDamage");
		Host.Frame(0.02f, 10);
		// Two dead crew members out of three must not stop the boat.
		Assert.True(mover.moving);
		crew[2].gameObject.SendMessage("GetDamage");
		Host.Frame();
		// The third kill stops the mover and turns on gravity; the boat is then expected to be
		// destroyed within 150 frames.
		Assert.False(mover.moving);
		Assert.True(boat.rigidbody.useGravity);
		Host.Frame(0.02f, 150);
		Assert.True(boat == null);
	}

	[Fact]
	public void SoldierFallingBelowTenIsCountedKilledOnce()
	{
		EnemyDamage soldier = Soldier();
		soldier.transform.position = new Vector3(0, 11, 0);
		// The Rigidbody keeps its gravity, so the soldier falls from y = 11 through y = 10.
		soldier.gameObject.AddComponent<Rigidbody>();
		soldier.gameObject.AddComponent<DestroyOnYDown>();
		Host.Frame(0.02f, 100);
		Assert.True(soldier.KilledStatusOfEnemy);
		// The fall kill must be counted once, not on every frame spent below 10.
		Assert.Equal(1, WaveControllerStatic.TotalSoildersKilled);
	}

	[Fact]
	public void AlliedSoldierIdlesUntilAnEnemyThenFiresAtIt()
	{
		PlayerPrefs.SetInt("Sound", 1);
		var ally = new GameObject("Ally");
		Animation animation = ally.AddComponent<Animation>();
		ally.AddComponent<AudioSource>();
		ally.AddComponent<HelpingSoilderController>().lightOfGun = new GameObject("Flash");
		Host.Frame();
		Assert.True(animation.IsPlaying("MR_IDLE"));
		// A Wave1-tagged object at x = 10 is the enemy the ally is expected to find and face.
		GameObject enemy = Point(10, 0, 0);
		enemy.tag = "Wave1";
		Host.Frame(0.02f, 60);
		Assert.True(animation.IsPlaying("MR_Fire_squat"));
		Assert.Equal(2, ally.GetComponent<AudioSource>().played.Count);
		// Rotating the forward axis must give +x, pointing straight at the enemy.
		Assert.Equal(1, (ally.transform.rotation * new Vector3(0, 0, 1)).x, 3);
		// Retagging the enemy as killed must return the ally to idle within two frames.
		enemy.tag = "Wave1Killed";
		Host.Frame(0.02f, 2);
		Assert.True(animation.IsPlaying("MR_IDLE"));
	}
}
