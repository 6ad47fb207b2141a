/*
 * Sends heathToAdd to AddHealth on the object tagged GamePlayController, then destroys this
 * pickup.
 */
using UnityEngine;

public class RecieveHealth : MonoBehaviour
{

		public float heathToAdd=20;
		
		void AddHealth()
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("AddHealth",heathToAdd,SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
}
