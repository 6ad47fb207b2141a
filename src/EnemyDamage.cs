/*
 * Tracks health and death for one enemy soldier. A hit on the head or from a rocket kills it at
 * once; body and leg hits take health away. On death it is retagged, plays a kill sound if the
 * Sound preference is 1, and adds one to the kill counter for the current scene.
 */
using UnityEngine;

public class EnemyDamage : MonoBehaviour {

    public bool KilledStatusOfEnemy;
    private int health;
    public AudioClip killSound;

    // Use this for initialization
    void Start()
    {
        // Every soldier starts at 100 health; the damage methods take from this.
        health = 100;
        KilledStatusOfEnemy  = false;
        // A soldier whose parent is named Parachute plays the MG_IDLE animation at start, unless
        // that animation is already playing.
        if (transform.parent && transform.parent.transform.name == "Parachute" && !animation.IsPlaying("MG_IDLE"))
        {
            animation.Play("MG_IDLE");
        }
    }

    // Called when enemy attacked by Rocket
    void GetDamage()
    {
        // The flag makes later hits do nothing, so each soldier is counted only once.
        if (!KilledStatusOfEnemy)
        {
            KilledStatusOfEnemy = true;
            gameObject.tag = "Wave1Killed";
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                audio.PlayOneShot(killSound);
            }            
            // The scene named Stage1 Level5 Scene counts kills on WaveControllerStatic; every
            // other scene counts them on WaveController.
            if (Application.loadedLevelName == "Stage1 Level5 Scene")
            {
                WaveControllerStatic.TotalSoildersKilled++;
            }
            else
            {
                WaveController.TotalSoildersKilled++;
            }
        }
    }

    // Called when solder attacked by reflex firing
    void GetDamageOnHead()
    {
        if (!KilledStatusOfEnemy)
        {
            KilledStatusOfEnemy = true;
            gameObject.tag = "Wave1Killed";
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                audio.PlayOneShot(killSound);
            }
            if (Application.loadedLevelName == "Stage1 Level5 Scene")
            {
                WaveControllerStatic.TotalSoildersKilled++;
            }
            else
            {
                WaveController.TotalSoildersKilled++;
            }
        }
    }

    // Called when attacked by pistol and medium power weapons
    void GetDamageOnBody()
    {
        if (!KilledStatusOfEnemy)
        {
            // Two body hits kill the soldier: 100 drops to 50, then to 0.
            health = health - 50;
            if (health <= 0)
            {
                KilledStatusOfEnemy = true;
                gameObject.tag = "Wave1Killed";
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    audio.PlayOneShot(killSound);
                }
                if (Application.loadedLevelName == "Stage1 Level5 Scene")
                {
                    WaveControllerStatic.TotalSoildersKilled++;
                }
                else
                {
                    WaveController.TotalSoildersKilled++;
                }
            }
        }
    }
    // Called when attacked by pistol and medium power weapons
    void GetDamageOnLegOrSolder()
    {
        if (!KilledStatusOfEnemy)
        {
            // Three leg hits kill the soldier: 100 drops to 65, then 30, then -5.
            health = health - 35;
            if (health <= 0)
            {
                KilledStatusOfEnemy = true;
                gameObject.tag = "Wave1Killed";
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    audio.PlayOneShot(killSound);
                }
                if (Application.loadedLevelName == "Stage1 Level5 Scene")
                {
                    WaveControllerStatic.TotalSoildersKilled++;
                }
                else
                {
                    WaveController.TotalSoildersKilled++;
                }
            }
        }
    }
}
