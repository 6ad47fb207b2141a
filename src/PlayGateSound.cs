/*
 * Plays the gate-open sound on the first Update after the object is enabled, then disables its
 * GameObject once timeToDisable seconds of real time have passed. Setting tempTimeStart back to
 * true lets the sound play again when the object is re-enabled.
 */
using UnityEngine;

public class PlayGateSound : MonoBehaviour {

	public float timeToDisable;
	private float tempTime;
	private bool tempTimeStart;
	public AudioClip gateOpenSound;
	void Start () 
	{
		tempTimeStart=true;
		tempTime=Time.realtimeSinceStartup;
	}
	
	void Update () 
	{
		if(tempTimeStart)
		{
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				audio.PlayOneShot(gateOpenSound);
			}
			tempTimeStart=false;
			tempTime=Time.realtimeSinceStartup;
		}
		else if(Time.realtimeSinceStartup-tempTime>timeToDisable)
		{
			tempTimeStart=true;
			gameObject.SetActive(false);
		}
	}
}
