/*
 * On tap, places the banner on the parent's left edge, centred vertically; the count of 2 matches
 * the rule array's length.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour
{
	private AdmobMIRETRA admobscript;
	// Use this for initialization
	void Start ()
	{
		admobscript = GameObject.Find("AdmobMIRETRAObject").GetComponent("AdmobMIRETRA") as AdmobMIRETRA;
	}
	
	void OnMouseDown()
	{

		AdmobMIRETRA.Rules[] r={AdmobMIRETRA.Rules.ALIGN_PARENT_LEFT,AdmobMIRETRA.Rules.CENTER_VERTICAL};
		admobscript.setRules(r,2);
	}
}
