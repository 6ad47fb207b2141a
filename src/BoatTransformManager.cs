/*
 * Sinks the ship after its three linked enemies die: movement stops and gravity pulls it down
 * until it is destroyed.
 */
using UnityEngine;

public class BoatTransformManager : MonoBehaviour {

	public EnemyDamage eneDamg1;
	public EnemyDamage eneDamg2;
	public EnemyDamage eneDamg3;


	hoMove moveShip;

	// Use this for initialization
	void Start () {
		moveShip = this.gameObject.GetComponent<hoMove>();
	
	}
	
	// Update is called once per frame
	void Update () {

		if (eneDamg1.KilledStatusOfEnemy && eneDamg2.KilledStatusOfEnemy && eneDamg3.KilledStatusOfEnemy)
		{
			moveShip.Stop();
			this.gameObject.rigidbody.useGravity = true;
			// Destruction waits until the falling ship passes below y = 0.
			if (this.transform.position.y < 0)
			{
				Destroy(this.gameObject);
			}
		}
	
	}
}
