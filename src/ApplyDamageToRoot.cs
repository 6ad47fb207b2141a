/*
 * Forwards a hit on a body-part collider to targetToSendMessage, choosing the message by this
 * object's tag; head hits also show the headshot display.
 */
using UnityEngine;

public class ApplyDamageToRoot : MonoBehaviour 
{
	public GameObject targetToSendMessage;

	/// <summary>
	/// A rocket hit comes back into GetDamage on the target, so the tag that decides the body-part
	/// message is the target's tag.
	/// </summary>
	private void GetDamageByRocket()
	{
		targetToSendMessage.SendMessage ("GetDamage", SendMessageOptions.DontRequireReceiver);
	}


	private void GetDamage () 
	{
		if(gameObject.tag == "EnemyHead")
		{
			targetToSendMessage.SendMessage ("GetDamageOnHead", SendMessageOptions.DontRequireReceiver);
			GameObject.FindGameObjectWithTag("HeadShot").SendMessage("DisplayHeadShot", SendMessageOptions.DontRequireReceiver);
		}
		else if(gameObject.tag == "EnemyBody")
		{
			targetToSendMessage.SendMessage ("GetDamageOnBody", SendMessageOptions.DontRequireReceiver);
		}

		else if(gameObject.tag == "EnemyLegsAndSolders")
		{
			targetToSendMessage.SendMessage ("GetDamageOnLegOrSolder", SendMessageOptions.DontRequireReceiver);
		}
	}
}
