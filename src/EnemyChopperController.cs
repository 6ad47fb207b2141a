/*
 * Keeps four helicopter enemy slots filled, two on the left and two on the right, each spawned
 * from its own prefab. Start runs one coroutine per side. Each coroutine checks its two slots in
 * turn, two seconds apart, and spawns a replacement only when the slot is empty or its EnemyDamage
 * reports a kill. Every spawn adds one to WaveControllerStatic.TotalSoildersCreated. After another
 * two seconds the coroutine starts a fresh copy of itself, so each slot is rechecked every four
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyChopperController : MonoBehaviour {

	// Use this for initialization

	public GameObject enemyLeftPrefab; //Prefab for left enemies
	public GameObject enemyRightPrefab; //Prefab for right enemies
	
	/// <summary>
	/// Second prefab pair, used by the enemyLeft1 and enemyRight1 slots.
	/// </summary>
	public GameObject enemyLeftPrefab1; //Prefab for left enemies
	public GameObject enemyRightPrefab1; //Prefab for right enemies
	
	
	
	/// <summary>
	/// Tracked enemies for the first slot on each side; on each spawn these are replaced by the
	/// enemy object that HeliEnemyCont exposes.
	/// </summary>
	public GameObject enemyLeft;
	public GameObject enemyRight;
	
	//These are scripts attatached to the enemies, used to check if they are killed
	public EnemyDamage enemyDamageLeft;
	public EnemyDamage enemyDamageRight;
	
	
	public GameObject enemyLeft1;
	public GameObject enemyRight1;
	
	//These are scripts attatched to the enemies, used to check if they are killed
	public EnemyDamage enemyDamageLeft1;
	public EnemyDamage enemyDamageRight1;
	
	void Start () {
		StartCoroutine(CreateLeftEnemies());
		StartCoroutine(CreateRightEnemies());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	IEnumerator CreateLeftEnemies()
	{	
		// A null script means the slot has never spawned, and Unity also reports a destroyed
		// component as null, so the else branch spawns without waiting for a kill.
		if (enemyDamageLeft != null)
		{
			Debug.Log("working");
			if (enemyDamageLeft.KilledStatusOfEnemy)
			{
				Debug.Log("working1");
				// The killed enemy is destroyed before the slot points at its replacement; a
				// living enemy is left alone and nothing spawns.
				Destroy(enemyLeft);
				GameObject temp =  (GameObject) GameObject.Instantiate(enemyLeftPrefab, new Vector3(0,0,0), Quaternion.identity);
				temp.SetActive(true);
				// The tracked enemy is the HeliEnemyCont.enemy object inside the new instance, not
				// the instance itself, and its EnemyDamage is cached below.
				enemyLeft =  temp.GetComponent<HeliEnemyCont>().enemy;
				WaveControllerStatic.TotalSoildersCreated+=1;
				enemyDamageLeft = enemyLeft.GetComponent<EnemyDamage>();
			}
		}
		else
		{
			Debug.Log("working");
			GameObject temp =  (GameObject) GameObject.Instantiate(enemyLeftPrefab, new Vector3(0,0,0), Quaternion.identity);
			temp.SetActive(true);
			enemyLeft =  temp.GetComponent<HeliEnemyCont>().enemy;
			WaveControllerStatic.TotalSoildersCreated+=1;
			enemyDamageLeft = enemyLeft.GetComponent<EnemyDamage>();
		}
		
		// Staggers the two slots on this side by two seconds.
		yield return new WaitForSeconds(2);

		if (enemyDamageLeft1 != null)
		{
			Debug.Log("working");
			if (enemyDamageLeft1.KilledStatusOfEnemy)
			{
				Debug.Log("working1");
				Destroy(enemyLeft1);
				GameObject temp =  (GameObject) GameObject.Instantiate(enemyLeftPrefab1, new Vector3(0,0,0), Quaternion.identity);
				temp.SetActive(true);
				enemyLeft1 =  temp.GetComponent<HeliEnemyCont>().enemy;
				WaveControllerStatic.TotalSoildersCreated+=1;
				enemyDamageLeft1 = enemyLeft1.GetComponent<EnemyDamage>();
			}
		}
		else
		{
			Debug.Log("working");
			GameObject temp =  (GameObject) GameObject.Instantiate(enemyLeftPrefab1, new Vector3(0,0,0), Quaternion.identity);
			temp.SetActive(true);
			enemyLeft1 =  temp.GetComponent<HeliEnemyCont>().enemy;
			WaveControllerStatic.TotalSoildersCreated+=1;
			enemyDamageLeft1 = enemyLeft1.GetComponent<EnemyDamage>();
		}
		
		
		yield return new WaitForSeconds(2);
		
		// Starts a new coroutine instead of looping, and this one then ends.
		StartCoroutine(CreateLeftEnemies());
	}
	
	/// <summary>
	/// Same two-slot routine for the right side, using the right prefabs and fields.
	/// </summary>
	IEnumerator CreateRightEnemies()
	{
		if (enemyDamageRight != null)
		{
			if (enemyDamageRight.KilledStatusOfEnemy)
			{
				Destroy(enemyRight);
				GameObject temp =  (GameObject) GameObject.Instantiate(enemyRightPrefab, new Vector3(0,0,0), Quaternion.identity);
				temp.SetActive(true);
				enemyRight =  temp.GetComponent<HeliEnemyCont>().enemy;
				WaveControllerStatic.TotalSoildersCreated+=1;
				enemyDamageRight = enemyRight.GetComponent<EnemyDamage>();
			}
		}
		else
		{
			GameObject temp =  (GameObject) GameObject.Instantiate(enemyRightPrefab, new Vector3(0,0,0), Quaternion.identity);
			temp.SetActive(true);
			enemyRight =  temp.GetComponent<HeliEnemyCont>().enemy;
			WaveControllerStatic.TotalSoildersCreated+=1;
			enemyDamageRight = enemyRight.GetComponent<EnemyDamage>();
		}
		
		yield return new WaitForSeconds(2);

		if (enemyDamageRight1 != null)
		{
			if (enemyDamageRight1.KilledStatusOfEnemy)
			{
				Destroy(enemyRight1);
				GameObject temp =  (GameObject) GameObject.Instantiate(enemyRightPrefab1, new Vector3(0,0,0), Quaternion.identity);
				temp.SetActive(true);
				enemyRight1 =  temp.GetComponent<HeliEnemyCont>().enemy;
				WaveControllerStatic.TotalSoildersCreated+=1;
				enemyDamageRight1 = enemyRight1.GetComponent<EnemyDamage>();
			}
		}
		else
		{
			Debug.Log("working");
			GameObject temp =  (GameObject) GameObject.Instantiate(enemyRightPrefab1, new Vector3(0,0,0), Quaternion.identity);
			temp.SetActive(true);
			enemyRight1 =  temp.GetComponent<HeliEnemyCont>().enemy;
			WaveControllerStatic.TotalSoildersCreated+=1;
			enemyDamageRight1 = enemyRight1.GetComponent<EnemyDamage>();
		}

		yield return new WaitForSeconds(2);
		
		StartCoroutine(CreateRightEnemies());
	}
}
