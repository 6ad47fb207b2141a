using UnityEngine;

// this script basically use to disable a gameObject after some time
public class DisableGameObjectAfterTime : MonoBehaviour {

	public float timeToDisable;

	private float tempTime;

	private bool tempTimeStart;

	public AudioClip gateOpenSound;

	// Use this for initialization
	private void Start () {
	// Using real time makes the delay run even when Time.timeScale pauses the game.
	tempTimeStart = true;
	tempTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	private void Update () 
	{
		if(tempTimeStart)
		{
			if(PlayerPrefs.GetInt("Sound") == 1)
			{
				audio.PlayOneShot(gateOpenSound);
			}
			tempTimeStart = false;
			tempTime = Time.realtimeSinceStartup;
		}
		else if (Time.realtimeSinceStartup - tempTime > timeToDisable)
		{
			// Re-arming lets the sound and timer start again if the object is enabled later, since
			// Start does not run a second time.
			tempTimeStart = true;
			gameObject.SetActive(false);
		}
	}
}
