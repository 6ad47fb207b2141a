using UnityEngine;

/// <summary>
/// Tapping this object shows the interstitial held by "AdmobMIRETRAInterstitialObject".
/// </summary>
public class clicktoloadinterstitial : MonoBehaviour
{
	private AdmobMIRETRA_Interstitial script;
	// Use this for initialization
	void Start ()
	{
		script = GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent("AdmobMIRETRA_Interstitial") as AdmobMIRETRA_Interstitial;
	}
	
	void OnMouseDown()
	{
		script.showInterstitial();
	}
}
