/*
 * Drives a helper soldier with two modes. While searching it plays idle and picks a random object
 * tagged Wave1. While attacking it turns toward that target and replays a one-shot fire animation,
 * flashing the gun light and playing the fire sound each time the animation restarts. When the
 * target's tag stops being Wave1, it searches again.
 */
using UnityEngine;
using System.Collections;

public class HelpingSoilderController : MonoBehaviour 
{
	public enum helperMode{Attacking,Searching};
	helperMode selfMode;
	public AudioClip fireClip;
	GameObject targetToAttack;
	public GameObject lightOfGun;
	void Start () 
	{
		selfMode=helperMode.Searching;
		// Once makes each fire clip end, so the IsPlaying check in Update restarts it and triggers
		// another muzzle flash.
		animation["MR_Fire_squat"].wrapMode=WrapMode.Once;
	}

	void Update () 
	{
		if(selfMode==helperMode.Searching)
		{
			GameObject[] tempzombie=GameObject.FindGameObjectsWithTag("Wave1");
			if(tempzombie.Length>0)
			{
				targetToAttack=tempzombie[Random.Range(0,tempzombie.Length)];
				selfMode=helperMode.Attacking;
			}
		}
		else if(selfMode==helperMode.Attacking)
		{
			if(targetToAttack.tag=="Wave1")
			{
				transform.LookAt(targetToAttack.transform.position);
			}
			else
			{
				selfMode=helperMode.Searching;
			}
		}
		
		if(selfMode==helperMode.Searching)
		{
			if(!animation.IsPlaying("MR_IDLE"))
			{
				animation.Play("MR_IDLE");
			}
		}
		else if(selfMode==helperMode.Attacking)
		{
			if(!animation.IsPlaying("MR_Fire_squat"))
			{
				LightOfGunON();
				animation.Play("MR_Fire_squat");
			}
		}
	}
	
	
	
	public IEnumerator LightOnForGun()
	{

		if(PlayerPrefs.GetInt("Sound")==1)
		{
			audio.PlayOneShot(fireClip);
		}
		lightOfGun.SetActive(true);
		yield return new WaitForSeconds(0.02f);
		lightOfGun.SetActive(false);
	}
	
	public void  LightOfGunON()
	{
		StartCoroutine(LightOnForGun());
	}
}
