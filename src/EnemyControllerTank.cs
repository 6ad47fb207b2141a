/*
 * Drives one enemy tank from a start point toward an attack point, then has it shoot at a target
 * over and over until it is marked killed. Each frame, Update moves the tank while it is more than
 * 5 units from the attack point. After that it turns to face the target, deals damage through
 * AttackTarget and waits timeToAttackAgain seconds before the next shot. Each shot also flashes
 * the gun light and, once the shoot animation is not playing, plays a sound. When
 * KilledStatusOfEnemy is set, the tank stops acting and turns on its fire object once.
 */
using UnityEngine;
using System.Collections;

public class EnemyControllerTank : MonoBehaviour {

    public GameObject lightOfGun;

    public enum enemyState
    {
        Runing,
        Attacking,
        dead,
        Standing
    }

    public float speed = 10f;
    public GameObject targetToLookAt;
    public GameObject positionToAttack;
    public GameObject startPosition;
    /// <summary>
    /// Set while a shot is on cooldown; Update clears it once timer passes timeToAttackAgain, which
    /// allows the next shot.
    /// </summary>
    private bool attackTarget;
    public float timeToAttackAgain;
    private float timer;
    public enemyState presentState;
    public bool runningPlayer;
    public bool KilledStatusOfEnemy;
    private int health;
    public GameObject fireOnDestroy;
    public AudioClip audioClip;

    public float tankDamageOnTarget = 0.5F;
    /// <summary>
    /// Makes sure fireOnDestroy is turned on only on the first killed frame.
    /// </summary>
    private bool playOnce;


	// Use this for initialization
    void Start()
    {
        tankDamageOnTarget = 0.5F;
        runningPlayer = true;
        presentState = enemyState.Runing;
        attackTarget = false;
        timer = 0;
        // Start needs startPosition and positionToAttack assigned in the inspector; it snaps the
        // tank to the start and points it at the attack point.
        transform.position = startPosition.transform.position;
        transform.LookAt(positionToAttack.gameObject.transform.position);
        playOnce = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!KilledStatusOfEnemy)
        {
            // All movement and firing stop whenever the time scale is not exactly 1.
            if (Time.timeScale == 1)
            {
                float step = speed * Time.deltaTime;

                // Once runningPlayer turns false, this branch is never taken again, so the tank
                // does not move after it first arrives.
                if (Vector3.Distance(gameObject.transform.position, positionToAttack.gameObject.transform.position) > 5.0F && presentState == enemyState.Runing && runningPlayer)
                {
                    transform.position = Vector3.MoveTowards(transform.position, positionToAttack.transform.position, step);
                }
                else
                {
                    // Runs only on the first frame of arrival: it turns the tank to face the
                    // target and ends the running phase for good.
                    if (runningPlayer)
                    {
                        runningPlayer = !runningPlayer;
                        gameObject.transform.LookAt(targetToLookAt.transform.position);
                    }

                    // The first shot fires on the arrival frame. Later shots fire one frame after
                    // the timer passes timeToAttackAgain; for example, 2 seconds gives about one
                    // shot every 2 seconds.
                    if (!attackTarget)
                    {
                        presentState = enemyState.Attacking;                        
                        attackTarget = true;
                        timer = 0;
                        LightOfGunON();
                        AttackTarget();
                    }
                    else
                    {
                        timer = timer + Time.deltaTime;
                        if (timer > timeToAttackAgain)
                        {
                            attackTarget = false;                            
                        }
                    }
                }

                if (presentState == enemyState.Attacking)
                {
                    // Once the shoot clip is not playing, the tank flashes again and plays the
                    // shot sound if the Sound preference is 1. It then moves to Standing, so this
                    // runs once per shot.
                    if (!animation.IsPlaying("Tank_Shoot"))
                    {
                        LightOfGunON();
                        if (PlayerPrefs.GetInt("Sound") == 1)
                        {
                            audio.PlayOneShot(audioClip);
                        }
                        presentState = enemyState.Standing;    
                    }

                }
                else if (presentState == enemyState.Runing)
                {
                    if (!animation.IsPlaying("Tank_Running"))
                    {
                    }
                }
            }
       }
        else
        {
            if (!playOnce)
            {
                playOnce = true;
                fireOnDestroy.SetActive(true);
            }
        }
    }


    /// <summary>
    /// Picks the player to damage from the target's name and sends that player's damage message,
    /// with 0.3, to the object tagged GamePlayController. Any other name deals no damage.
    /// </summary>
    void AttackTarget()
    {
        if (targetToLookAt.name == "Player1Position")
        {
            GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player1Damaged", 0.3f, SendMessageOptions.DontRequireReceiver);
        }
        else if (targetToLookAt.name == "Player2Position")
        {
            GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player2Damaged", 0.3f, SendMessageOptions.DontRequireReceiver);
        }
        else if (targetToLookAt.name == "Player3Position")
        {
            GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player3Damaged", 0.3f, SendMessageOptions.DontRequireReceiver); 
        }
        else if (targetToLookAt.name == "Player4Position")
        {
            GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player4Damaged", 0.3f, SendMessageOptions.DontRequireReceiver); 
        }
        
    }

    // Flashes the gun light briefly
    public IEnumerator LightOnForGun()
    {
        // The light waits 0.02 s, stays on for 0.02 s, then goes off again.
        yield return new WaitForSeconds(0.02f);
        lightOfGun.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        lightOfGun.SetActive(false);
    }

    public void LightOfGunON()
    {        
       
      StartCoroutine(LightOnForGun());
        
    }

    /// <summary>
    /// Kills the tank only once: it retags the tank and adds one to the shared kill count. Update
    /// then handles the fire effect.
    /// </summary>
    void GetDamageByRocket()
    {
        if (!KilledStatusOfEnemy)
        {
            KilledStatusOfEnemy = true;
            gameObject.tag = "Wave1Killed";
            WaveController.TotalSoildersKilled++;
        }       
    }


}
