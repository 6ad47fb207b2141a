/*
 * Blinks thisSprite after BlinkSpriteMethod is called. Update flips it on or off each time more
 * than timeToBlink seconds pass, and it stops hidden after the fourth show.
 */
using UnityEngine;

public class BlinkSprite : MonoBehaviour {
	public GameObject thisSprite;

	private float timeOfStart;
	private bool startBlink;
	public float timeToBlink = 0.5f;
	private int counter;

	// Use this for initialization
	private void Start () 
	{
		thisSprite.SetActive (false);
		counter = 0;
		startBlink = false;
	}
	
	// Update is called once per frame
	private void Update () 
	{
		if (startBlink) 
		{
			if(timeOfStart > timeToBlink)
			{

				if(thisSprite.activeSelf)
				{
					
					thisSprite.SetActive (false);
					
					// counter goes up on each show, so the run ends on the hide that follows the
					// fourth show: eight phases, about 4 s at 0.5 s.
					if(counter > 3)
					{
						startBlink = false;
						timeOfStart = 0.0f;
						counter = 0;
					}
				}
				else
				{
					thisSprite.SetActive (true);	
					counter ++;
				}
				timeOfStart = 0.0f;
				
			}
			else
			{
				timeOfStart += Time.deltaTime;
			}

		}

	}

	private void BlinkSpriteMethod()
	{
		// Calls made during a run are ignored, so the run is not restarted.
		if (!startBlink) 
		{
			timeOfStart = 0.0f;
			
			startBlink = true;
			
			counter = 0;
		}
	}
}
