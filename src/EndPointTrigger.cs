using UnityEngine;

/// <summary>
/// Logs the tag of anything entering this trigger.
/// </summary>
public class EndPointTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		Debug.Log("Triggered");
		Debug.Log(col.gameObject.tag);
	}
}
