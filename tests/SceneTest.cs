using System.Collections.Generic;
using UnityEngine;

// The tests share the stand-in's static state, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts every test on an empty scene, as a new run of the game would.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		WaveController.TotalSoildersKilled = 0;
		WaveControllerStatic.TotalSoildersKilled = 0;
		WaveControllerStatic.TotalSoildersCreated = 0;
	}

	protected static GameObject Point(float x, float y, float z)
	{
		var point = new GameObject("Point");
		point.transform.position = new Vector3(x, y, z);
		return point;
	}
}

/// <summary>
/// Stands for the scripts outside this code that receive its messages (ads, weapon, head-shot
/// label) and records what reached them.
/// </summary>
public class Inbox : MonoBehaviour
{
	public List<string> got = new List<string>();

	void ShowAdmobBanner() { got.Add("ShowAdmobBanner"); }
	void ShowHeyZap() { got.Add("ShowHeyZap"); }
	void HideAdmobBanner() { got.Add("HideAdmobBanner"); }
	void ShowAdmobInter() { got.Add("ShowAdmobInter"); }
	void Shoot() { got.Add("Shoot"); }
	void StopShoot() { got.Add("StopShoot"); }
	void ChangeWeapon() { got.Add("ChangeWeapon"); }
	void Zoom() { got.Add("Zoom"); }
	void DisplayHeadShot() { got.Add("DisplayHeadShot"); }
}
