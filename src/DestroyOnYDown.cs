using UnityEngine;

/// <summary>
/// Counts a soldier as killed once it falls below y = 10.
/// </summary>
public class DestroyOnYDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The KilledStatusOfEnemy check makes each soldier add to TotalSoildersKilled only once.
		if (this.transform.position.y < 10 && !this.gameObject.GetComponent<EnemyDamage>().KilledStatusOfEnemy)
		{
			this.gameObject.GetComponent<EnemyDamage>().KilledStatusOfEnemy = true;
			WaveControllerStatic.TotalSoildersKilled += 1;
		}
	
	}
}
