using UnityEngine;

/// <summary>
/// Tapping this object's collider hides the AdMob banner. Needs an object named
/// "AdmobMIRETRAObject" in the scene.
/// </summary>
public class clickToHideBanner : MonoBehaviour
{
	private AdmobMIRETRA admobscript;
	// Use this for initialization
	void Start ()
	{
		admobscript = GameObject.Find("AdmobMIRETRAObject").GetComponent("AdmobMIRETRA") as AdmobMIRETRA;
	}
	
	void OnMouseDown()
	{
		admobscript.hideBanner();
	}
}
