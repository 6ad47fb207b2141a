/*
 * Runs the in-level HUD. It wires NGUI button events to one click handler and one press handler,
 * which pause and resume through Time.timeScale, reload or switch scenes, take screenshots, and
 * forward weapon commands by SendMessage to the object tagged WeaponManager. Damage and healing
 * arrive as messages that change player 1's health. Update copies that health into its slider and,
 * once health reaches zero, shows the game-over panel and freezes time. Escape toggles the same
 * pause state as the buttons; it is debounced on real time and ignored after game over or while
 * the wave controller reports a level-up.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour
{
	public GameObject pauseButton;
	public GameObject resumeButton;
	public GameObject replayButton;
	public GameObject mainMenuButton;
	public GameObject pausePanel;
	public GameObject playerControlObject;
	public GameObject changeWeaponButton;
	public GameObject shootButton;
	public GameObject zoomButton;
	public GameObject openGateObject;
	public GameObject player1Button;
	public GameObject player2Button;
	public GameObject player3Button;
	public GameObject player4Button;
	
	public GameObject[] blinkObject;
	
	public GameObject mainMenuFromLosePanel;
	public GameObject mainMenuFromLevelUp;
	public GameObject nextLevelButton;
	public GameObject retryLevelButton;
	
	
	public UISlider player1DamageBar;
	public UISlider player2DamageBar;
	public UISlider player3DamageBar;
	public UISlider player4DamageBar;
	public UISlider TargetObjectDamageBar;
	
	public GameObject gameOverPanel;


	public GameObject[] selectedPlayerSprites;
	public GameObject[] playerPositions;
	
	public GameObject tempForReferenceGO;
	private float player1Health;
	private float player2Health;
	private float player3Health;
	private float player4Health;
	
	private float TargetHealth;
	private bool GameOver;
	
	private int selectedPlayer;
	public int[] playersWeaponsOnLast;
	
	public GameObject[] playerUnderAttackSprite;
	
	public AudioClip gateClosingSound;
	
	public GameObject ourAds;
	public GameObject blinkPlayer;
	
	private bool pause;
	
	public WaveController waveController;
	
	public GameObject nextmissionButton;
	public GameObject homeMissionButton;

	public GameObject ImageCaptureButton;
	/// <summary>
	/// Time.timeScale carries over between scene loads, so it is reset to 1 here after a reload
	/// from pause or game over.
	/// </summary>
	void Start()
	{
		GameOver=false;
		player1Health=100;
		UIEventListener.Get(homeMissionButton).onClick+=MyClick;
		UIEventListener.Get(nextmissionButton).onClick+=MyClick;
		UIEventListener.Get(zoomButton).onClick+=MyClick;
		// The shoot button uses onPress rather than onClick, so MyPress is told about both the
		// press and the release.
		UIEventListener.Get(shootButton).onPress+=MyPress;
		UIEventListener.Get(changeWeaponButton).onClick+=MyClick;
		UIEventListener.Get(resumeButton).onClick+=MyClick;
		UIEventListener.Get(replayButton).onClick+=MyClick;
		UIEventListener.Get(mainMenuButton).onClick+=MyClick;
		UIEventListener.Get(pauseButton).onClick+=MyClick;
		UIEventListener.Get(mainMenuFromLosePanel).onClick+=MyClick;
		UIEventListener.Get(mainMenuFromLevelUp).onClick+=MyClick;
		UIEventListener.Get(nextLevelButton).onClick+=MyClick;
		UIEventListener.Get(retryLevelButton).onClick+=MyClick;
		UIEventListener.Get(ImageCaptureButton).onClick+=MyClick;
		Time.timeScale=1;
		
		pausePanel.SetActive(false);
		selectedPlayer=0;
		// The found object replaces any value assigned in the Inspector; every weapon message goes
		// to it.
		tempForReferenceGO= GameObject.FindGameObjectWithTag("WeaponManager");
	}
	
	/// <summary>
	/// Buttons are told apart by GameObject name, so each needs a distinct name; if two names
	/// match, the earlier branch wins.
	/// </summary>
	void MyClick(GameObject tempGO)
	{
		if(tempGO.name==pauseButton.name)
		{
			pause=true;
			ourAds.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
			ourAds.SendMessage("ShowHeyZap",SendMessageOptions.DontRequireReceiver);
			// With timeScale at 0, Update skips its health and game-over block, because that block
			// only runs at timeScale 1.
			Time.timeScale=0;
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				audio.PlayOneShot(gateClosingSound);
			}
			pausePanel.SetActive(true);
		}
		else if(tempGO.name==resumeButton.name)
		{
			pause=false;
			ourAds.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
			Time.timeScale=1;
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				audio.PlayOneShot(gateClosingSound);
			}
			pausePanel.SetActive(false);
		}
		else if(tempGO.name==replayButton.name||tempGO.name==retryLevelButton.name)
		{
			ourAds.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
			// Reloads the current scene by index; Start then sets timeScale back to 1.
			Application.LoadLevel(Application.loadedLevel);	
		}
		else if(tempGO.name==mainMenuButton.name||tempGO.name==mainMenuFromLosePanel.name||tempGO.name==mainMenuFromLevelUp.name||tempGO.name==homeMissionButton.name)
		{
			Application.LoadLevel(0);	
		}
		else if(tempGO.name==changeWeaponButton.name)
		{
			tempForReferenceGO.SendMessage("ChangeWeapon",SendMessageOptions.DontRequireReceiver);
		}
		else if(tempGO.name==zoomButton.name)
		{
			tempForReferenceGO.SendMessage("Zoom",SendMessageOptions.DontRequireReceiver);
		}
		else if(tempGO.name==nextLevelButton.name)
		{
			LoadNextLevel();
		}
		else if(tempGO.name==ImageCaptureButton.name)
		{
			// The counter is static, so it keeps counting across scene reloads: the first capture
			// writes Image0, the next Image1. The 4 is the supersize factor.
			Application.CaptureScreenshot("Image"+imagecouter,4);
			imagecouter++;
			
		}
		else if(tempGO.name==nextmissionButton.name)
		{
			LoadNextLevel();
		}
	}
	static int imagecouter=0;
	void LoadLevelAccordingToStageAndLevel()
	{
		
	}
	/// <summary>
	/// Advances by exact scene name: Stage1 Levels 1 to 5 lead in turn to Stage2 Level1, then
	/// Level2. Stage2 Level2 and Stage3 Level1 both go back to Stage1 Level1, and any other scene
	/// name loads nothing.
	/// </summary>
	void LoadNextLevel()
	{
		if(Application.loadedLevelName=="Stage1 Level1 Scene")
		{
			Application.LoadLevel("Stage1 Level2 Scene");
		}
		else if(Application.loadedLevelName=="Stage1 Level2 Scene")
		{
			Application.LoadLevel("Stage1 Level3 Scene");
		}
		else if(Application.loadedLevelName=="Stage1 Level3 Scene")
		{
			Application.LoadLevel("Stage1 Level4 Scene");
		}
		else if(Application.loadedLevelName=="Stage1 Level4 Scene")
		{
			Application.LoadLevel("Stage1 Level5 Scene");
		}
		else if(Application.loadedLevelName=="Stage1 Level5 Scene")
		{
			Application.LoadLevel("Stage2 Level1 Scene");
		}
		else if(Application.loadedLevelName=="Stage2 Level1 Scene")
		{
			Application.LoadLevel("Stage2 Level2 Scene");
		}
		else if(Application.loadedLevelName=="Stage2 Level2 Scene")
		{
			Application.LoadLevel("Stage1 Level1 Scene");
		}
		else if(Application.loadedLevelName=="Stage3 Level1 Scene")
		{
			Application.LoadLevel("Stage1 Level1 Scene");
		}
	}
			
	/// <summary>
	/// A press sends Shoot and a release sends StopShoot, so the weapon manager gets one start and
	/// one stop per touch.
	/// </summary>
	void MyPress(GameObject tempGO,bool ispressed)
	{
		if(ispressed)
		{
			if(tempGO.name==shootButton.name)
			{
				tempForReferenceGO.SendMessage("Shoot",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			if(tempGO.name==shootButton.name)
			{
				tempForReferenceGO.SendMessage("StopShoot",SendMessageOptions.DontRequireReceiver);
			}
		}
		Debug.Log("Is Pressed"+ispressed);
	}
	
	/// <summary>
	/// Health drops only while selectedPlayer is 0; otherwise only the HUD blink runs. Example: 100
	/// health hit by 30 leaves 70, which is below 75, so both blink targets get BlinkSpriteMethod.
	/// </summary>
	void Player1Damaged(float damage)
	{
		if(selectedPlayer==0)
		{
			player1Health=player1Health-damage;
			if(player1Health<75)
			{
				blinkObject[0].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
			else
			{	
				
			}
		}
		else
		{
			blinkObject[0].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	
	
	void Update()
	{
		// Health 40 shows as a slider value of 0.4.
		if(Time.timeScale==1)
		{
			
			player1DamageBar.sliderValue=player1Health/100;
			if(player1Health<=0)
			{
				// The GameOver flag keeps the sound, panel and ads from repeating; once timeScale
				// is 0 this block stops running anyway.
				if(!GameOver)
				{
					if(PlayerPrefs.GetInt("Sound")==1)
					{
						audio.PlayOneShot(gateClosingSound);
					}
					gameOverPanel.SetActive(true);
					ourAds.SendMessage("ShowAdmobInter",SendMessageOptions.DontRequireReceiver);
					ourAds.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
				}
				
				
				Time.timeScale=0;
				GameOver=true;
				
			}
			
		}
		
		if(Input.GetKey(KeyCode.Escape))
		{
			// Measured in real time because timeScale may be 0 here. GetKey is true on every frame
			// the key is held, so a toggle at 10.0s blocks another until after 12.0s.
			if (Time.realtimeSinceStartup - lastEscapeTime > waitBetweenEscape)
			{
				lastEscapeTime=Time.realtimeSinceStartup;
				if(!GameOver&&!waveController.levelup)
				{
					if(pause)
					{
						pause=false;
						ourAds.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
						Time.timeScale=1;
						if(PlayerPrefs.GetInt("Sound")==1)
						{
							audio.PlayOneShot(gateClosingSound);
						}
						pausePanel.SetActive(false);
						
					}
					else
					{
						pause=true;
						ourAds.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
						ourAds.SendMessage("ShowHeyZap",SendMessageOptions.DontRequireReceiver);
						Time.timeScale=0;
						if(PlayerPrefs.GetInt("Sound")==1)
						{
							audio.PlayOneShot(gateClosingSound);
						}
						pausePanel.SetActive(true);
						
					}
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Reached by SendMessage from RecieveHealth pickups; the result is capped at 100.
	/// </summary>
	void AddHealth(float health)
	{
		health=100;
		player1Health=player1Health+health;
		if(player1Health>100)
		{
			player1Health=100;
		}
	}
	private float waitBetweenEscape = 2.0f;
	public AudioSource[] audioListener;
	private float lastEscapeTime;
}
