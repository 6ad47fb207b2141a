using UnityEngine;

public class LaunherStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Force is in local space: 1200 up and 1400 forward, giving an arcing launch.
		gameObject.rigidbody.AddRelativeForce(0,1200,1400);
	}
}
