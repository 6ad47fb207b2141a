// Stand-in for the AdMob plug-in's banner and interstitial scripts: it shows no ad and reaches no
// ad service; each call is logged with its arguments.
using UnityEngine;

public class AdmobMIRETRA : MonoBehaviour
{
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	public void showBanner()
	{
		Debug.Log("AdmobMIRETRA.showBanner");
	}

	public void hideBanner()
	{
		Debug.Log("AdmobMIRETRA.hideBanner");
	}

	public void setMargins(float x, float y)
	{
		Debug.Log("AdmobMIRETRA.setMargins " + x + " " + y);
	}

	public void setRules(Rules[] rules, int count)
	{
		Debug.Log("AdmobMIRETRA.setRules " + string.Join(" ", rules) + " " + count);
	}
}

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	public void showInterstitial()
	{
		Debug.Log("AdmobMIRETRA_Interstitial.showInterstitial");
	}
}
