/*
 * On tap, shows the banner and writes 30% of the screen width and height into this object's
 * GUIText.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour
{
	private AdmobMIRETRA admobscript;
	// Use this for initialization
	void Start ()
	{
		admobscript = GameObject.Find("AdmobMIRETRAObject").GetComponent("AdmobMIRETRA") as AdmobMIRETRA;
	}
	
	void OnMouseDown()
	{
		admobscript.showBanner();
		guiText.text = (Screen.width * .30) + " " + (Screen.height * .30); 
	}
}
