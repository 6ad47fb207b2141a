/*
 * Drives single effect, timer, settings, ad-button and gizmo components through simulated frames
 * and checks what they move, show, play, store or log. Each test builds its own objects on the
 * empty scene that SceneTest resets. Frames are advanced with Host.Frame, and messages are
 * delivered by name with SendMessage. Results are read back from transforms, activity flags,
 * AudioSource.played, PlayerPrefs and Host.log.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void RocketFliesForwardUntilItsTimeOutAndTheLauncherIsPushed()
	{
		var rocket = new GameObject("Rocket");
		// A one-second time-out is the limit the second half of this test crosses.
		rocket.AddComponent<Rocket>().timeOut = 1;
		Host.MakePrefab(rocket);
		var launcher = new GameObject("Launcher");
		// The launcher faces +x, so the rocket is expected to travel along x only, keeping the y =
		// 2 it was launched from.
		launcher.transform.LookAt(new Vector3(1, 0, 0));
		LaunchRocket launch = launcher.AddComponent<LaunchRocket>();
		launch.Rocket = rocket;
		launch.Position = Point(0, 2, 0);
		launcher.SendMessage("LaunchRocketNow");
		// Ten frames of 0.02 s are 0.2 s, so the rocket is expected to have covered 30 units along
		// x by then.
		Host.Frame(0.02f, 10);
		Vector3 position = GameObject.Find("Rocket(Clone)").transform.position;
		Assert.Equal(30, position.x, 3);
		Assert.Equal(2, position.y, 3);
		Assert.Equal(0, position.z, 3);
		// Another 45 frames bring the total to 55 × 0.02 s = 1.1 s, past the 1 s time-out, so the
		// clone must be gone.
		Host.Frame(0.02f, 45);
		Assert.Null(GameObject.Find("Rocket(Clone)"));

		var launched = new GameObject("Launched");
		launched.transform.LookAt(new Vector3(1, 0, 0));
		launched.AddComponent<Rigidbody>().useGravity = false;
		// Gravity is off, so the velocity read after one frame is only the push this component
		// applies.
		launched.AddComponent<LaunherStart>();
		Host.Frame();
		Vector3 velocity = launched.rigidbody.velocity;
		// Only the ratio of x to y is checked, 1400 / 1200 ≈ 1.167, so the size of the push is
		// left open.
		Assert.Equal(1400 / 1200f, velocity.x / velocity.y, 3);
		Assert.Equal(0, velocity.z, 3);
	}

	[Fact]
	public void BlinkShowsTheSpriteFourTimesAndIgnoresCallsWhileBlinking()
	{
		var sprite = new GameObject("Sprite");
		var blink = new GameObject("Blink");
		blink.AddComponent<BlinkSprite>().thisSprite = sprite;
		Host.Frame();
		blink.SendMessage("BlinkSpriteMethod");
		int shows = 0;
		// A show is counted only on an inactive-to-active edge. Sampling before and after each
		// frame catches every edge once.
		for (int i = 0; i < 300; i++)
		{
			bool shown = sprite.activeSelf;
			Host.Frame();
			shows += !shown && sprite.activeSelf ? 1 : 0;
			if (i == 100)
			{
				// A second call arrives mid-blink and must not start another round; otherwise the
				// count would exceed four.
				blink.SendMessage("BlinkSpriteMethod");
			}
		}
		Assert.Equal(4, shows);
		Assert.False(sprite.activeSelf);
	}

	[Fact]
	public void EffectFliesToTheMainCameraAndIsDestroyedThere()
	{
		// The camera sits 10 units up z from the effect, which starts at the origin.
		GameObject camera = Point(0, 0, 10);
		camera.tag = "MainCamera";
		var effect = new GameObject("Effect");
		effect.AddComponent<EffectMove>();
		effect.SendMessage("MoveEffect", new GameObject("Hit"));
		Host.Frame(0.02f, 3);
		// After three frames the effect is expected at z = 6, which is 2 units per frame along the
		// line to the camera.
		Assert.Equal(6, effect.transform.position.z, 3);
		Host.Frame(0.02f, 4);
		// Unity's equality operator treats a destroyed object as null, so this checks destruction
		// and not a dropped reference.
		Assert.True(effect == null);
	}

	static void Gate<T>() where T : MonoBehaviour, new()
	{
		var gate = new GameObject("Gate");
		AudioSource audio = gate.AddComponent<AudioSource>();
		((dynamic)gate.AddComponent<T>()).timeToDisable = 1f;
		Host.Frame();
		// Enabling the object plays its sound once on the first frame.
		Assert.Single(audio.played);
		// These 45 frames of 0.02 s stay under the 1 s timer, even though timeScale was set to 0
		// beforehand.
		Host.Frame(0.02f, 45);
		Assert.True(gate.activeSelf);
		// Ten more frames take the total past 1 s, so the object must hide itself. This shows the
		// timer counts frame time while timeScale is 0.
		Host.Frame(0.02f, 10);
		Assert.False(gate.activeSelf);
		// Re-enabling must play the sound again, giving two plays in all.
		gate.SetActive(true);
		Host.Frame();
		Assert.Equal(2, audio.played.Count);
	}

	[Fact]
	public void GateTimersSoundOnEnableAndHideAfterRealSeconds()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Time.timeScale = 0;
		Gate<DisableGameObjectAfterTime>();
		Gate<PlayGateSound>();
	}

	[Fact]
	public void SavedSettingsStartTheMusicAndDefaultStageAndLevel()
	{
		// This first player is built before BGSound is set, and it is expected to stay silent.
		var silent = new GameObject("Music").AddComponent<AudioSource>();
		silent.gameObject.AddComponent<BgMusicSetting>().audioSource = silent;
		Host.Frame();
		PlayerPrefs.SetInt("BGSound", 1);
		var music = new GameObject("Music").AddComponent<AudioSource>();
		music.gameObject.AddComponent<BgMusicSetting>().audioSource = music;
		Host.Frame();
		Assert.False(silent.isPlaying);
		Assert.True(music.isPlaying);
		Assert.Equal(1, music.volume);

		// A stored level of 0 is expected to become 1 and be written back, while stage 3 is kept
		// as stored.
		PlayerPrefs.SetInt("StageNo", 3);
		PlayerPrefs.SetInt("LevelNo", 0);
		Constants.SetStageAndLevelNumber();
		Assert.Equal(3, Constants.StageNo);
		Assert.Equal(1, Constants.LevelNo);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
	}

	static GameObject Clickable<T>() where T : MonoBehaviour, new()
	{
		// The object is named after the component type it carries.
		var button = new GameObject(typeof(T).Name);
		button.AddComponent<T>();
		return button;
	}

	[Fact]
	public void AdTestButtonsReachTheAdPlugIn()
	{
		new GameObject("AdmobMIRETRAObject").AddComponent<AdmobMIRETRA>();
		new GameObject("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();
		var show = new GameObject("Show");
		GUIText text = show.AddComponent<GUIText>();
		show.AddComponent<clickToShowBanner>();
		// Six buttons yield seven log entries, so one of these buttons makes two plug-in calls.
		GameObject[] buttons = { show, Clickable<clickToHideBanner>(), Clickable<clickToShowMargin>(), Clickable<clickToShowMarginAndThenAlign>(),
			Clickable<clickToShowRules>(), Clickable<clicktoloadinterstitial>() };
		Host.Frame();
		foreach (GameObject button in buttons)
		{
			// Clicks are sent in array order, and the expected log below follows the same order.
			button.SendMessage("OnMouseDown");
		}
		Assert.Equal("384 216", text.text);
		Assert.Equal(new[] { "AdmobMIRETRA.showBanner", "AdmobMIRETRA.hideBanner", "AdmobMIRETRA.setMargins 0.3 0.3", "AdmobMIRETRA.setMargins 0.1 0",
			"AdmobMIRETRA.setRules ALIGN_PARENT_BOTTOM 1", "AdmobMIRETRA.setRules ALIGN_PARENT_LEFT CENTER_VERTICAL 2", "AdmobMIRETRA_Interstitial.showInterstitial" }, Host.log);
	}

	[Fact]
	public void GizmosAndTriggersAreLogged()
	{
		GameObject spot = Point(1, 2, 3), mainSpot = Point(0, 0, 0);
		spot.AddComponent<EnemyPositions>();
		mainSpot.AddComponent<EnemyPositionsMain>();
		// Each gizmo is expected as a white sphere of radius 1 drawn at the object's own position.
		spot.SendMessage("OnDrawGizmos");
		mainSpot.SendMessage("OnDrawGizmos");
		var player = new GameObject("Player") { tag = "Player" };
		var end = new GameObject("End");
		end.AddComponent<EndPointTrigger>();
		// The collider passed in belongs to an object named and tagged "Player".
		end.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
		Assert.Equal(new[] { "Gizmos.DrawSphere (1.0, 2.0, 3.0) radius 1 RGBA(1, 1, 1, 1)", "Gizmos.DrawSphere (0.0, 0.0, 0.0) radius 1 RGBA(1, 1, 1, 1)",
			"Triggered", "Player" }, Host.log);
	}
}
