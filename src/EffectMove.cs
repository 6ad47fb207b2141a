using UnityEngine;

/// <summary>
/// Moves the effect toward its target at 100 units per second and destroys the effect on arrival.
/// </summary>
public class EffectMove : MonoBehaviour {

	public GameObject BloodSplash;
	private GameObject TargetObject;
	// Position vector
	private Vector3 target;
	// Initial Speed
	private float speed = 100f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Until MoveEffect has set a target, the effect stays still.
		if (TargetObject)
		{
			// Distance moved = time * speed.
			float step = speed * Time.deltaTime;

			// Determine when it reaches it's target
			if (Vector3.Distance(transform.position,TargetObject.transform.position) < 0.2f)
			{
				// The effect is destroyed once it is within 0.2 units of the target.
				Destroy(gameObject);
			}
				
			
			// Move our position a step closer to the target.
			transform.position = Vector3.MoveTowards(transform.position, TargetObject.transform.position, step);
		}
	}

	// Sets a target to move towards
	void MoveEffect(GameObject go)
	{
		// Assigns object to move towards
		TargetObject = go;
		// Needs an object tagged "MainCamera".
		TargetObject = GameObject.FindGameObjectWithTag("MainCamera");
	}
}
