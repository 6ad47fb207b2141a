/*
 * Spawns Rocket at Position, using this object's rotation, whenever LaunchRocketNow is invoked.
 */
using UnityEngine;

public class LaunchRocket : MonoBehaviour {

	public GameObject Rocket,Position;
	
	void LaunchRocketNow()
	{
		
		Instantiate(Rocket,Position.transform.position,transform.rotation);
		
	}
}
