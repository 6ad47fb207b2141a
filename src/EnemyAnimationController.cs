/*
 * Drives a soldier's legacy Animation clips and gun sound from the state string in EnemyController
 * and the kill flag in EnemyDamage, picking rifle or machine-gun clips by the GameObject's exact
 * name. The first time the controller's state is not Runing, a random Standing or Sitting posture
 * is chosen once, and SetAnimation starts a ChangeState coroutine that keeps swapping posture
 * after random waits until the enemy dies. While time runs at normal scale, an Attacking state
 * plays one fire clip, turns on the gun light, plays the fire sound and writes Standing back into
 * the controller. Once the enemy is killed, the death clip that matches its posture plays a single
 * time.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity adds an AudioSource if one is missing, and the audio shorthand below relies on it.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class EnemyAnimationController : MonoBehaviour 
{
	public enum enemyState{Standing, Sitting};
	public enemyState enemyPresentState;
	public EnemyController eControllerScript;
	public EnemyDamage eDamage;

	// 0 for fire sound 
	public AudioClip[] audioClips;
	private bool playOnce;//condition use to play die animation only for one time when called in every frame 
	/// <summary>
	/// Set when the first posture is chosen, so the random pick and SetAnimation run only once.
	/// </summary>
	private bool emenyStateSetOnce;

	// Use this for initialization
	private void Start () 
	{
		playOnce = false;
		emenyStateSetOnce = false;
		// These replace any inspector references with the components on this same object.
		eControllerScript = transform.gameObject.GetComponent<EnemyController>();
		eDamage = transform.gameObject.GetComponent<EnemyDamage>();

		// Fire and posture-change clips play once, so IsPlaying turns false when they end and
		// Update can fire again.
		if(gameObject.name == "Marine_Troop_rifle")
		{
			animation.GetClip("Fire_standing").wrapMode = WrapMode.Once;
			animation.GetClip("Fire_squat").wrapMode = WrapMode.Once;
			animation.GetClip("From_standing_to_squat").wrapMode = WrapMode.Once;
			animation.GetClip("From_squat_to_standing").wrapMode = WrapMode.Once;
			audio.clip = audioClips[0];
		}
		else if(gameObject.name == "Marine_Troop_gun")
		{
			animation.GetClip("MG_TwoHands_shooting_squat").wrapMode = WrapMode.Once;
			animation.GetClip("MG_FromStand_toSquat_A").wrapMode = WrapMode.Once;
			animation.GetClip("MG_FromSquatB_toStaying").wrapMode = WrapMode.Once;

			audio.clip = audioClips[1];
		}
		audio.loop = false;
	}
	
	// Update is called once per frame
	private void Update ()
	{
		if(!eDamage.KilledStatusOfEnemy)
		{
			// Animation is skipped unless timeScale is exactly 1, so a paused game (0) freezes
			// firing and running.
			if(Time.timeScale == 1.0f)
			{
				// The integer Random.Range(0, 2) returns 0 or 1, which gives an even chance of
				// sitting.
				if(eControllerScript.presentState != "Runing" && !emenyStateSetOnce)
				{
					emenyStateSetOnce = true;
					int i = Random.Range(0, 2);
					if(i==1)
					{
						enemyPresentState = enemyState.Sitting;
					}
					else
					{
						enemyPresentState = enemyState.Standing;
					}
					SetAnimation();
				}
				//********************************* this section is for mg gun
				if(gameObject.name == "Marine_Troop_gun")
				{
					if(eControllerScript.presentState == "Attacking")
					{
						if(enemyPresentState == enemyState.Standing)
						{
							// A shot waits until neither the last fire clip nor the move into this
							// posture is playing, so firing never cuts a posture change.
							if(!animation.IsPlaying("MG_TwoHhands_shooting_staying") && !animation.IsPlaying("MG_FromSquatB_toStaying"))
							{
								animation.CrossFade("MG_TwoHhands_shooting_staying");
								eControllerScript.LightOfGunON();
								if(PlayerPrefs.GetInt("Sound") == 1)
								{
									audio.PlayOneShot(audioClips[0]);
								}
								// The idle combat pose is queued to play after the shot ends.
								animation.CrossFadeQueued("MG_Combat_mode_staynig");
								// The controller has to set Attacking again for the next shot. The
								// posture is held in enemyPresentState, not in this string.
								eControllerScript.presentState = "Standing";
							}
						}
						else if(enemyPresentState == enemyState.Sitting)
						{
							if(!animation.IsPlaying("MG_TwoHands_shooting_squat") && !animation.IsPlaying("MG_FromStand_toSquat_A") )
							{
								animation.CrossFade("MG_TwoHands_shooting_squat");
								eControllerScript.LightOfGunON();
								if(PlayerPrefs.GetInt("Sound") == 1)
								{
									audio.PlayOneShot(audioClips[0]);
								}
								animation.CrossFadeQueued("MG_Combat_mode_squat");
								eControllerScript.presentState = "Standing";
							}
						}
					}
					else if(eControllerScript.presentState == "Runing")
					{
						// The run clip is crossfaded only when it is not already playing, so it is
						// not restarted every frame.
						if(!animation.IsPlaying("MG_Combat_run"))
						{
							animation.CrossFade("MG_Combat_run");
						}
					}

				}// end if MG gun 
				//*************************************************** end here
				else if(gameObject.name == "Marine_Troop_rifle")
				{
					if(eControllerScript.presentState == "Attacking")
					{
						if(enemyPresentState == enemyState.Standing)
						{
							if(!animation.IsPlaying("Fire_standing") && !animation.IsPlaying("From_squat_to_standing") )
							{
								animation.CrossFade("Fire_standing");
								eControllerScript.LightOfGunON();
								if(PlayerPrefs.GetInt("Sound") == 1)
								{
									audio.PlayOneShot(audioClips[0]);
								}
								animation.CrossFadeQueued("Combat_mode");
								eControllerScript.presentState = "Standing";
							}
						}
						else if(enemyPresentState == enemyState.Sitting)
						{
							if(!animation.IsPlaying("Fire_squat") && !animation.IsPlaying("From_standing_to_squat") )
							{
								animation.CrossFade("Fire_squat");
								eControllerScript.LightOfGunON();
								if(PlayerPrefs.GetInt("Sound") == 1)
								{
									audio.PlayOneShot(audioClips[0]);
								}
								// Unlike the other fire branches, no combat pose is queued after
								// the squatting shot.
								eControllerScript.presentState = "Standing";
							}
						}
					}
					else if(eControllerScript.presentState == "Runing")
					{
						if(!animation.IsPlaying("Run"))
						{
							animation.CrossFade("Run");
						}
					}
				} // end rifle enmyes
			}
		}
		else// if enemys are killed then play there die animations
		if(!playOnce)
		{
			// This stops the death crossfade from being issued again every frame after the kill
			// flag turns true.
			playOnce = true;
			if(gameObject.name == "Marine_Troop_gun")
			{
				if(enemyPresentState == enemyState.Sitting)
				{
					animation.CrossFade("MG_Die_squat");
				}
				else
				{
					animation.CrossFade("MG_Die_on_belt");
				}
			}
			else if(gameObject.name == "Marine_Troop_rifle")
			{
				if(enemyPresentState == enemyState.Sitting)
				{
					animation.CrossFade("Daying_squat");
				}
				else
				{
					animation.CrossFade("Daying_on_belt");
				}

				// Rifle soldiers whose parent is named B, D, F or H are destroyed at once, so
				// their death clip is not seen.
				if(transform.parent != null)
				{
					string str = transform.parent.transform.name;
					if(str == "B" || str == "D" || str == "F" || str == "H")
					{
						Destroy(gameObject);

					}
				}
			}
			else if(gameObject.name == "Marine_Troop_RocketGun")
			{
				// The rocket-gun soldier gets only this death clip. No posture or fire branch here
				// handles it.
				animation.CrossFade("MRG_Daying_on_belt");
			}
		}

	}

	/// <summary>
	/// Plays the move into the posture just chosen and then starts the one ChangeState chain.
	/// </summary>
	private void SetAnimation()
	{
		if(gameObject.name == "Marine_Troop_gun")
		{
			if(enemyPresentState == enemyState.Sitting)
			{
				animation.CrossFade("MG_FromStand_toSquat_A");
			}
			else
			{
				animation.CrossFade("MG_Combat_mode_staynig");
			}
		}
		else if(gameObject.name == "Marine_Troop_rifle")
		{
			if(enemyPresentState == enemyState.Sitting)
			{
				animation.CrossFade("From_standing_to_squat");
			}
			else
			{
				animation.CrossFade("From_squat_to_standing");
			}
	}

		StartCoroutine(ChangeState());
		
	}
	
	/// <summary>
	/// After a wait, flips the posture with the matching transition clip and starts itself again.
	/// </summary>
	private IEnumerator ChangeState()
	{
		if(enemyPresentState == enemyState.Sitting)
		{
			yield return new WaitForSeconds(Random.Range(1.5f, 2.5f));
		}
		else
		{
			// The integer Random.Range leaves out its max, so this wait is 4 or 5 seconds exactly,
			// while the sitting wait above can be any value from 1.5 to 2.5.
			yield return new WaitForSeconds(Random.Range(4, 6));
		}

		// This is checked after the wait because the enemy may have died meanwhile. A dead enemy
		// keeps its last posture, so Update's death clip matches it.
		if(!eDamage.KilledStatusOfEnemy)
		{
			if(gameObject.name == "Marine_Troop_gun")
			{
				if(enemyPresentState == enemyState.Sitting)
				{
					animation.CrossFade("MG_FromSquatB_toStaying");
					enemyPresentState = enemyState.Standing;
				}
				else
				{
					animation.CrossFade("MG_FromStand_toSquat_A");
					enemyPresentState = enemyState.Sitting;
				}
			}
			else if(gameObject.name == "Marine_Troop_rifle")
			{
				if(enemyPresentState == enemyState.Sitting)
				{
					animation.CrossFade("From_squat_to_standing");
					enemyPresentState = enemyState.Standing;
				}
				else
				{
					animation.CrossFade("From_standing_to_squat");
					enemyPresentState = enemyState.Sitting;
				}
			}

			// Each pass starts a new coroutine instead of looping, so only one chain runs per
			// enemy.
			StartCoroutine(ChangeState());
		}
	}
}
