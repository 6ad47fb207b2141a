using UnityEngine;

/// <summary>
/// Tapping this object sets the banner margins to .30 on both axes.
/// </summary>
public class clickToShowMargin : MonoBehaviour
{
	private AdmobMIRETRA admobscript;
	// Use this for initialization
	void Start ()
	{
		admobscript = GameObject.Find("AdmobMIRETRAObject").GetComponent("AdmobMIRETRA") as AdmobMIRETRA;
	}
	
	void OnMouseDown()
	{
		// Needs an object named "AdmobMIRETRAObject" in Start, or this call fails.
		admobscript.setMargins(.30f,.30f);
	}
}
