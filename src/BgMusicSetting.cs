/*
 * Plays the background audio at full volume only when BGSound is stored as 1.
 */
using UnityEngine;

public class BgMusicSetting : MonoBehaviour {

	public AudioSource audioSource;

	// Use this for initialization
	private void Start () {
	if(PlayerPrefs.GetInt("BGSound")==1)
	{
		audioSource.Play();
		audioSource.volume = 1.0f;
	}
	}

}
