/*
 * On tap, sets the banner margins to 0.10 and 0, then aligns the banner to the parent's bottom
 * with a one-rule list.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour
{
	private AdmobMIRETRA admobscript;
	// Use this for initialization
	void Start ()
	{
		admobscript = GameObject.Find("AdmobMIRETRAObject").GetComponent("AdmobMIRETRA") as AdmobMIRETRA;
	}
	
	void OnMouseDown()
	{
		admobscript.setMargins(.10f,0f);
		AdmobMIRETRA.Rules[] r={AdmobMIRETRA.Rules.ALIGN_PARENT_BOTTOM};
		admobscript.setRules(r,1);
	}
}
