/*
 * Moves a soldier to its attack point and then repeatedly puts it into the Attacking state. Each
 * Update, while the EnemyDamage on the same object reports it alive and timeScale is exactly 1,
 * the soldier walks toward positionToAttack at speed units per second. On arrival it turns to
 * targetToLookAt once and sets Attacking. After more than timeToAttackAgain seconds it rearms, so
 * the next Update sets Attacking again. Start needs positionToAttack, and Update needs an
 * EnemyDamage component.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Soldier that runs to positionToAttack, then faces targetToLookAt and asks for a shot every
/// timeToAttackAgain seconds; EnemyAnimationController fires on "Attacking" and sets "Standing".
/// </summary>
public class EnemyController : MonoBehaviour
{
	public GameObject lightOfGun;
	public float speed = 10f;
	public GameObject targetToLookAt;
	public GameObject positionToAttack;
	public float timeToAttackAgain;
	public string presentState;
	private float timer;
	private bool runningPlayer;
	private bool attackTarget;
	private EnemyDamage eDamage;

	void Start()
	{
		presentState="Runing";
		runningPlayer=true;
		attackTarget=false;
		timer=0;
		eDamage=gameObject.GetComponent<EnemyDamage>();
		transform.LookAt(positionToAttack.transform.position);
	}

	void Update()
	{
		if(!eDamage.KilledStatusOfEnemy&&Time.timeScale==1)
		{
			if(runningPlayer&&Vector3.Distance(transform.position,positionToAttack.transform.position)>0.1f)
			{
				transform.position=Vector3.MoveTowards(transform.position,positionToAttack.transform.position,speed*Time.deltaTime);
			}
			else
			{
				if(runningPlayer)
				{
					runningPlayer=false;
					transform.LookAt(targetToLookAt.transform.position);
				}
				if(!attackTarget)
				{
					presentState="Attacking";
					attackTarget=true;
					timer=0;
				}
				else
				{
					timer=timer+Time.deltaTime;
					if(timer>timeToAttackAgain)
					{
						attackTarget=false;
					}
				}
			}
		}
	}

	public void LightOfGunON()
	{
		StartCoroutine(LightOnForGun());
	}

	IEnumerator LightOnForGun()
	{
		lightOfGun.SetActive(true);
		yield return new WaitForSeconds(0.02f);
		lightOfGun.SetActive(false);
	}
}
