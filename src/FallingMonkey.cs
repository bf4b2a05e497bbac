/*
 * Runs a falling character's game loop: each physics step it turns the character's depth into feet
 * fallen, raises the level as distance passes fixed thresholds, sets gravity from the level and
 * the device tilt, applies key and touch forces, and keeps the guide objects and this object
 * trailing the character. OnGUI draws the score, a face picked by health, life icons, armor and
 * two pause dialogs, and it sets dieDieDie, which FixedUpdate reads. Other scripts change health,
 * armor, coins and lives through the public Add and Minus methods. Progress survives scene reloads
 * through StatHolderScript's static fields: FixedUpdate writes them before reloading scene 1 when
 * a life is spent, and Start reads them back whenever gameOn is already true. At zero health a
 * skeleton replaces the character; after its countdown a spare life triggers the reload, otherwise
 * a growing face plays until scene 2 loads.
 */
using UnityEngine;

[System.Serializable]
public class FallingMonkey : MonoBehaviour {
	
	public GUIStyle myGUIStyle; 
	public GUIStyle myOtherGUI;
	public GUIStyle whiteCenteredGUI;
	public GUIStyle topCenterGUI;
	
	public GUIStyle myDialogGUI;
	public GUIStyle myDialogBoxGUI;

	/// <summary>
	/// When true, MinusLife leaves monkeyLife unchanged, but only once armor is zero. The menu's
	/// GOD button sets it and the Monkey button clears it.
	/// </summary>
	public  bool monkeygod;
	
	
	public Texture2D wastedLife;
	
	private object ray;
	
	/// <summary>
	/// While true, the next FixedUpdate puts the monkey at y 0 and sets level 1 before measuring
	/// distance. Start clears it on a reload so that the restored height and level are kept.
	/// </summary>
	public bool reset = true;
	public bool messagebox;
	public bool menubox;
	
	
	public GameObject monkeyObject;
	public GameObject skelObject;
	public GameObject pingObject;
	public GameObject shroomObject;
	public GameObject monkeyPreFab;
	public GameObject backGuide;
	public GameObject myFaceOfDeath;
	
	/// <summary>
	/// Stays at 100 until the final death, then drops by one per step; at 0 scene 2 loads. A
	/// skeleton can only spawn while it is still 100, so there is at most one per scene.
	/// </summary>
	private int deathCountdown = 100;
	/// <summary>
	/// Static, so the level carries over a scene reload even before Start restores it from
	/// StatHolderScript.
	/// </summary>
	[System.NonSerialized]
	public static int level1 = 0;
	[System.NonSerialized]
	public static int level = 1;
	
	
	/// <summary>
	/// Distances in feet that FixedUpdate must exceed to raise the level; 501 feet gives level 2
	/// and 3001 gives level 7.
	/// </summary>
	[System.NonSerialized]
	public static int level2 = 500;
	[System.NonSerialized]
	public static int level3 = 1000;
	[System.NonSerialized]
	public static int level4 = 1500;
	[System.NonSerialized]
	public static int level5 = 2000;
	[System.NonSerialized]
	public static int level6 = 2500;
	[System.NonSerialized]
	public static int level7 = 3000;
	
	
	/// <summary>
	/// Added to the monkey's y to place backGuide. FixedUpdate adds 0.1 per step up to a per-level
	/// cap (45, 85, 125, 174, 200), and Start sets it just under that cap after a reload.
	/// </summary>
	public float levelOffset;
	public GameObject frontGuide;
	
	//Item Objects
	public GameObject blueClone;
	public GameObject oneEyeCandyA;
	public GameObject oneEyeCandyB;
	public GameObject oneEyeCandyC;
	public GameObject oneEyeCandyD;
	public GameObject levelTwoTrans;
	public GameObject levelThreeTrans;
	public GameObject levelFourTrans;
	public GameObject levelFiveTrans;
	
	public int distanceFallen;
	public int ballCount;
	public int monkeyLife = 100;
	private int numCoins;
	private int numLives = 4;
	
	//For Jumping
	private bool lJolt = false;
	private bool rJolt = false;
	
	//For Shrooms
	private int kCountdown = 0;
	
	private int monkeyDrag = 0;
	/// <summary>
	/// The depth the monkey is pinned to every step. A fresh game takes it from the scene, and a
	/// reload takes it from StatHolderScript.
	/// </summary>
	private float monkeyZ = 0.0f;
	
	private float downGrav = -9.81f;
	private float startX;
	private float startY;
	private float startZ;
	private bool dragmonkey;
	public int monkeyArmor = 0;
	
	public Texture2D face01;
	public Texture2D face01a;
	public Texture2D face02;
	public Texture2D face02a;
	public Texture2D face03;
	public Texture2D face03a;
	public Texture2D face04;
	public Texture2D face04a;
	public Texture2D face05;
	public Texture2D face05a;
	public Texture2D face06;
	public Texture2D face06a;
	public Texture2D face07;
	public Texture2D face07a;
	public Texture2D face08;
	public Texture2D face08a;
	public Texture2D face09;
	public Texture2D face09a;
	public Texture2D face10;
	public Texture2D armor;
	
	public Texture2D centerInterface;
	public Texture2D topLeftInterface;
	public Texture2D topRightInterface;
	
	
	public Texture2D lifeShroom;
	
	public GameObject theCore;
	public GameObject vortex;
	
	
	private bool level2Flag;
	private bool level3Flag;
	private bool level4Flag;
	private bool level5Flag;
	private bool level6Flag;
		
	public GameObject painEffect;
	
	
	public GameObject volcanoGirl;
	
	
	
	private int maxBubbles = 100;
	
	//For PowerUps
	public AudioClip lifeMushroom;
	/// <summary>
	/// Set to 100 by Start after a reload. It drops by one per step and drives the shrinking
	/// mushroom icon in OnGUI.
	/// </summary>
	private int reLoadCounter = 0;


	/// <summary>
	/// Set to 120 when the skeleton replaces the monkey and lowered once per step. While it is
	/// non-zero, key and touch forces are ignored, and the step on which it reads 1 spends a life
	/// or begins the final death.
	/// </summary>
	int skelCounter = 0;
	/// <summary>
	/// OnGUI sets this once numLives falls below 1. FixedUpdate then keeps the face of death
	/// growing for as long as health stays at or below zero.
	/// </summary>
	bool dieDieDie = false;
	int painCounter = 0;
	
		
	/// <summary>
	/// Runs every GUI event, so the labels are redrawn each frame. The dialogs pause physics by
	/// setting Time.timeScale to 0; FixedUpdate stops running then, so only their buttons can
	/// resume play.
	/// </summary>
	public void OnGUI()
	{
		//For My main Interfaces
		GUI.Label(new Rect(Screen.width/2 - 128, Screen.height - 139, 256, 256),centerInterface);
		GUI.Label(new Rect(0, -3, 160, 160), topLeftInterface);
		GUI.Label(new Rect(Screen.width - 150, -6, 160, 160), topRightInterface);
		
		
		//For Top Right of the Game
		GUI.Label(new Rect(Screen.width - 270, 21, 256, 64), distanceFallen.ToString(), myGUIStyle);
		GUI.Label(new Rect(16, 21, 256, 64), numCoins.ToString(), myOtherGUI);
		
		// The bands are checked top down, so each face covers a range; for example, 84 down to 71
		// shows face02 and a health of 65 shows face03.
		if(monkeyLife > 84)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face01);
		else if(monkeyLife > 70)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face02);
		else if(monkeyLife > 60)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face03);		
		else if(monkeyLife > 50)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face04);
		else if(monkeyLife > 40)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face05);
		else if(monkeyLife > 30)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face06);
		else if(monkeyLife > 20)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face07);
		else if(monkeyLife > 10)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face08);
		else if(monkeyLife > 0)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face09);
		else if(monkeyLife < 1)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 180, 120, 120), face10);
		
		
		// Up to four mushroom icons are shown, one for each remaining life. With none left,
		// nothing is drawn and the final death is armed.
		if(numLives > 2)
			GUI.Label(new Rect(Screen.width / 2 - 103, Screen.height - 135, 64, 64), lifeShroom);
		if(numLives > 3)
			GUI.Label(new Rect(Screen.width / 2 - 135, Screen.height - 135, 64, 64), lifeShroom);
		if(numLives > 1)
			GUI.Label(new Rect(Screen.width / 2 + 32, Screen.height - 135, 64, 64), lifeShroom);
		if(numLives > 0)
			GUI.Label(new Rect(Screen.width / 2 + 64, Screen.height - 135, 64, 64), lifeShroom);
		else if(numLives < 1)
			dieDieDie = true;
		
		if(monkeyArmor > 0)
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height - 185, 120, 120), armor);
		
		
		
		// The label is reLoadCounter × 3 pixels wide and offset left by half of that, so it stays
		// centred as it shrinks from 300 px to nothing.
		if(reLoadCounter > 0)
		{
			GUI.Label(new Rect(Screen.width / 2 - reLoadCounter*1.5f , Screen.height / 2, reLoadCounter * 3 , reLoadCounter * 3), lifeShroom, whiteCenteredGUI);
		}
		
		
		// The No button restores a time scale of 1. Yes quits the application.
		if(messagebox)
		{
			Time.timeScale = 0;
			
			GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 5, 400, 400), "", myDialogBoxGUI);
	        if (GUI.Button (new Rect (Screen.width /2, Screen.height / 3 + 10, 150, 150), "No", myDialogGUI)) { messagebox = false; Time.timeScale = 1; }
			if (GUI.Button (new Rect (Screen.width /2 - 150, Screen.height / 3 + 10, 150, 150), "Yes", myDialogGUI)) Application.Quit();
			
			
			
		}
		
		
		if(menubox)
		{
			Time.timeScale = 0;
			
			GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2, 400, 100), "Menu", myDialogBoxGUI);
			
	        // GOD also calls AddHealth, which adds 10 only when health is between 1 and 83.
	        if (GUI.Button (new Rect (Screen.width /2 - 180, Screen.height / 2 + 40, 100, 30), "GOD", myDialogGUI)) 
			{ 
				AddHealth();
				monkeygod = true;
				
				
				menubox = false; 
				Time.timeScale = 1; 
			}
			
			if (GUI.Button (new Rect (Screen.width /2 + -60, Screen.height / 2 + 40, 100, 30), "Monkey", myDialogGUI)) 
			{ 
				monkeygod = false;
				
				menubox = false; 
				Time.timeScale = 1; 
			}
			
			
			// Jumps to one foot above the next threshold. From level 1, distanceFallen becomes 499
			// and y becomes -499; level is set directly, because 499 does not exceed 500.
			if (GUI.Button (new Rect (Screen.width /2 + 80, Screen.height / 2 + 40, 100, 30), "Next Lvl", myDialogGUI)) 
			{ 
				if(level == 1)
				{
					level = 2;
					distanceFallen = level2 - 1;
					int levelheli = -distanceFallen;
					Vector3 newPosition = monkeyObject.transform.position;
					newPosition.y = levelheli; 
					monkeyObject.transform.position = newPosition;
					
				}
				else if(level == 2)
				{
					level = 3;
					distanceFallen = level3 - 1;
					int levelheli = -distanceFallen;
					Vector3 newPosition = monkeyObject.transform.position;
					newPosition.y = levelheli; 
					monkeyObject.transform.position = newPosition;
				}
				else if(level == 3)
				{
					level = 4;
					distanceFallen = level4 - 1;
					int levelheli = -distanceFallen;
					Vector3 newPosition = monkeyObject.transform.position;
					newPosition.y = levelheli; 
					monkeyObject.transform.position = newPosition;
				}
				else if(level == 4)
				{
					level = 5;
					distanceFallen = level5 - 1;
					int levelheli = -distanceFallen;
					Vector3 newPosition = monkeyObject.transform.position;
					newPosition.y = levelheli; 
					monkeyObject.transform.position = newPosition;					
				}
				else if(level == 5)
				{
					level = 6;
					distanceFallen = level6 - 1;
					int levelheli = -distanceFallen;
					Vector3 newPosition = monkeyObject.transform.position;
					newPosition.y = levelheli; 
					monkeyObject.transform.position = newPosition;
				}
				else if(level == 6)
				{
					level = 7;
					distanceFallen = level7 - 1;
					int levelheli = -distanceFallen;
					Vector3 newPosition = monkeyObject.transform.position;
					newPosition.y = levelheli; 
					monkeyObject.transform.position = newPosition;
				}
				else if(level == 7)
				{
					// At level 7 there is no further level, so the button only moves the monkey
					// back to 2999 feet.
					level = 7;
					distanceFallen = level7 - 1;
					int levelheli = -distanceFallen;
					Vector3 newPosition = monkeyObject.transform.position;
					newPosition.y = levelheli; 
					monkeyObject.transform.position = newPosition;
				}
				StatHolderScript.totalFeet = distanceFallen;
				menubox = false; 
				Time.timeScale = 1;
				
				
			}
			// This runs on every GUI event while the menu is open, so StatHolderScript tracks any
			// level change the menu makes.
			StatHolderScript.theLevel = level;
			
		}
		
		
	}
	
	
	
	// Use this for initialization
	public void Start () 
	{
		// Audio is muted only when sound and music are both off.
		if(StatHolderScript.soundoff == true && StatHolderScript.musicoff == true)
			AudioListener.volume = 0;
		else
			AudioListener.volume = 1;
		
		// A fresh game places the monkey at y 0, records its scene depth and publishes the
		// starting health and lives.
		if(StatHolderScript.gameOn == false)
		{
			monkeyZ = monkeyObject.transform.position.z;
			int levelheli = 0;
			Vector3 newPosition = monkeyObject.transform.position;
			newPosition.y = levelheli;
			monkeyObject.transform.position = newPosition;
			
			distanceFallen = 0;
			StatHolderScript.totalFeet = distanceFallen;
			
			StatHolderScript.gameOn = true;
			StatHolderScript.theLife = monkeyLife;
			StatHolderScript.numberOfLives = numLives;
			
			
		}
		else
		{
			// This is a reload after a lost life: restore the saved values, and mark reset false
			// so the first FixedUpdate does not send the monkey back to level 1.
			reLoadCounter = 100;
			numCoins = StatHolderScript.totalCoins;
			level = StatHolderScript.theLevel;
			monkeyLife = StatHolderScript.theLife;
			monkeyArmor = StatHolderScript.theArmor;
			reset = false;
			monkeyZ = StatHolderScript.theMonkeyZ;
			numLives = StatHolderScript.numberOfLives;
			if(level == 1)
			{
				levelOffset = 0;
				int levelheli = 0;
				Vector3 newPosition = monkeyObject.transform.position;
				newPosition.y = levelheli;
				monkeyObject.transform.position = newPosition;				
			}
			// Each level starts the monkey at its threshold depth, with levelOffset one below that
			// level's cap. The flag for the current level stays false, so FixedUpdate plays that
			// level's entry event again after the reload.
			if(level == 2)
			{
				levelOffset = 44;
				int levelheli = -level2;
				Vector3 newPosition = monkeyObject.transform.position;
				newPosition.y = levelheli;
				monkeyObject.transform.position = newPosition;				
			}
			if(level == 3)
			{
				levelOffset = 84;
				int levelheli = -level3;
				Vector3 newPosition = monkeyObject.transform.position;
				newPosition.y = levelheli;
				monkeyObject.transform.position = newPosition;				
				level2Flag = true;
			}
			if(level == 4)
			{
				levelOffset = 124;
				int levelheli = -level4;
				Vector3 newPosition = monkeyObject.transform.position;
				newPosition.y = levelheli;
				monkeyObject.transform.position = newPosition;				
				level3Flag = true;
			}
			if(level == 5)
			{
				levelOffset = 173;
				int levelheli = -level5;
				Vector3 newPosition = monkeyObject.transform.position;
				newPosition.y = levelheli;
				monkeyObject.transform.position = newPosition;				
				level4Flag = true;
			}
			if(level == 6)
			{
				levelOffset = 199;
				int levelheli = -level6;
				Vector3 newPosition = monkeyObject.transform.position;
				newPosition.y = levelheli;
				monkeyObject.transform.position = newPosition;
				level5Flag = true;
				
			}
			if(level == 7)
			{
				levelOffset = 200;
				int levelheli = -level7;
				Vector3 newPosition = monkeyObject.transform.position;
				newPosition.y = levelheli;
				monkeyObject.transform.position = newPosition;
				level6Flag = true;
			}
			
			
			
			
		}
	
	}
	
	/// <summary>
	/// Writes through to StatHolderScript right away, so a reload keeps the coin count.
	/// </summary>
	public void AddCoin()
	{
		numCoins = numCoins + 1;
		StatHolderScript.totalCoins = numCoins;
		
	}
	public void MinusBalls()
	{
		ballCount = ballCount - 1;
	}
	
	/// <summary>
	/// Adds lives only while fewer than four remain. Health between 1 and 83 is also raised to 84;
	/// for example, 30 becomes 84.
	/// </summary>
	public void AddLife(int lifeAmt)
	{
		if(numLives < 4)
		{
			numLives = numLives + lifeAmt;
			StatHolderScript.numberOfLives = numLives;
		}
		
		if(monkeyLife < 84 && monkeyLife > 0)
			monkeyLife = 84;
		
	}
	
	/// <summary>
	/// Armor takes the whole hit and any excess is lost. With 20 armor, a hit of 50 leaves armor at
	/// 0 and health unchanged.
	/// </summary>
	public void MinusLife(int lifeAmt)
	{
		if(monkeyArmor <= 0)
		{
	
			if(!monkeygod)
				monkeyLife = monkeyLife - lifeAmt;	
		}
		else
		{
			monkeyArmor = monkeyArmor - lifeAmt;
			if(monkeyArmor < 0)
				monkeyArmor = 0;	
		}
	}
	
	/// <summary>
	/// Only health from 1 to 83 gains 10, so 80 becomes 90 and 84 stays 84.
	/// </summary>
	public void AddHealth()
	{
		if(monkeyLife < 84 && monkeyLife > 0)
			monkeyLife = monkeyLife + 10;		
	}
	
	/// <summary>
	/// Clamped to 100; 95 plus 20 gives 115, which is cut back to 100.
	/// </summary>
	public void AddArmor(int armorAmt)
	{
		if(monkeyArmor < 100)
			monkeyArmor = monkeyArmor + armorAmt;
		if(monkeyArmor > 100)
			monkeyArmor = 100;
	}
	
	/// <summary>
	/// Starts a 120-step countdown that FixedUpdate uses to set the drag on the limbs.
	/// </summary>
	public void KCountdown()
	{
		kCountdown = 120;
		
	}
    
	/// <summary>
	/// The order matters: distance is read before the death and level checks, and the level is set
	/// before gravity, pickups and guides use it.
	/// </summary>
	public void FixedUpdate () 
	{
		if(painCounter > 0)
			painCounter--;
		
		if(reLoadCounter > 0)
		{
			reLoadCounter--;
			
			// reLoadCounter first reads 99 on the first step after a reload, so the sound plays
			// once.
			if(reLoadCounter == 99)
				audio.PlayOneShot(lifeMushroom);	
		}
		
		if(reset)
		{
			int levelheli = 0;
			Vector3 newPosition = monkeyObject.transform.position;
			newPosition.y = levelheli;
			monkeyObject.transform.position = newPosition;
						
			reset = false;
			level = 1;
		}
		
		
		// The fall is measured as the negated y, truncated; a y of -499.7 gives 499 feet.
		distanceFallen = (int)(-monkeyObject.transform.position.y);
		
		StatHolderScript.totalFeet = distanceFallen;
		
		// Forcing z each step keeps the monkey in one depth plane.
		float newmonkeyZ = monkeyZ;
		Vector3 monkeyNewPosition = monkeyObject.transform.position;
		monkeyNewPosition.z = newmonkeyZ; 
		monkeyObject.transform.position = monkeyNewPosition;
		
		// A spare life saves every stat, then reloads scene 1, where Start restores them. Without
		// one, the skeleton is destroyed and the face of death takes its first step.
		if(skelCounter == 1)
			if(numLives > 0)
			{
				numLives = numLives - 1;
				monkeyLife = 100;
				StatHolderScript.totalFeet = distanceFallen;
				StatHolderScript.totalCoins = numCoins;
				StatHolderScript.theLevel = level;
				StatHolderScript.theLife = monkeyLife;
				StatHolderScript.theArmor = monkeyArmor;
				StatHolderScript.theOffset = levelOffset;
				StatHolderScript.theMonkeyZ = monkeyZ;
				StatHolderScript.fiveMinuteCounter = StatHolderScript.fiveMinuteCounter + 1;
				StatHolderScript.numberOfLives = numLives;
				// Garbage collection and unloading unused assets run before the scene reload.
				System.GC.Collect();
	        	Resources.UnloadUnusedAssets();
				Application.LoadLevel (1);
			}
			else
			{
				Destroy(monkeyObject);
				myFaceOfDeath.renderer.enabled = true;
				myFaceOfDeath.transform.localScale = myFaceOfDeath.transform.localScale + new Vector3(0.1f,0.1f,0.1f);
				Vector3 newLocation = myFaceOfDeath.transform.position;
				newLocation.y = myFaceOfDeath.transform.position.y + 0.3f;
				myFaceOfDeath.transform.position = newLocation;
				deathCountdown--;
				
			}
					
		
		// The skeleton is spawned at the monkey's pose and takes over monkeyObject, so the guides,
		// this object and later forces follow it. The PingDong/Box001 renderer is hidden.
		if(monkeyLife <= 0)
			if(skelCounter == 0)
				if(deathCountdown == 100)
				{
					GameObject theSkel = (GameObject) Instantiate(skelObject,
		    		monkeyObject.transform.position,
		    		monkeyObject.transform.rotation);
			
					GameObject theBox = GameObject.Find("PingDong/Box001");
					theBox.renderer.enabled = false;
			
					monkeyObject = theSkel;
					skelCounter = 120;
				}
		
					
		if(skelCounter > 0)
			skelCounter--;
		
	
		
		// Each step the face grows by 0.1 on every axis and rises by 0.3, and the countdown drops
		// by one.
		if(dieDieDie)
			if(monkeyLife <= 0)
			{
				deathCountdown--;
				myFaceOfDeath.renderer.enabled = true;
				myFaceOfDeath.transform.localScale = myFaceOfDeath.transform.localScale + new Vector3(0.1f,0.1f,0.1f);
				Vector3 newLocation = myFaceOfDeath.transform.position;
				newLocation.y = myFaceOfDeath.transform.position.y + 0.3f;
				myFaceOfDeath.transform.position = newLocation;
				
			}	
		
		
		if(deathCountdown == 0)
			Application.LoadLevel (2);
		
		// Each flag makes its level's entry event fire only once: shuttles for levels 2 and 3, a
		// skydiver for level 4, and a volcano girl for level 5.
		if(level == 2 && level2Flag == false)
		{
			
			ShuttleScript scriptO = (ShuttleScript) levelTwoTrans.GetComponent(typeof(ShuttleScript));
	    	scriptO.isActive = true;
			level2Flag = true;
			
		}
		
		if(level == 3 && level3Flag == false)
		{
			
			ShuttleScript scriptO = (ShuttleScript) levelThreeTrans.GetComponent(typeof(ShuttleScript));
	    	scriptO.isActive = true;
			level3Flag = true;
		}
		
		if(level == 4 && level4Flag == false)
		{
			
			SkyDiverScript scriptO = (SkyDiverScript) levelFourTrans.GetComponent(typeof(SkyDiverScript));
	    	scriptO.isActive = true;
			level4Flag = true;
		}
		
		if(level == 5 && level5Flag == false)
		{
			// She spawns 5 units above and 1 unit nearer in z than the monkey, turned 70 degrees,
			// given a reference to the monkey, and is destroyed after 6 seconds.
			GameObject theVG = (GameObject) Instantiate(volcanoGirl,
		    new Vector3(monkeyObject.transform.position.x, monkeyObject.transform.position.y + 5, monkeyObject.transform.position.z - 1),
		    Quaternion.identity);
			
			theVG.transform.Rotate(0,70,0);
			VolcanoGirlScript scriptO = (VolcanoGirlScript) theVG.GetComponent(typeof(VolcanoGirlScript));
			scriptO.monkeyObject = monkeyObject;
			Destroy(theVG, 6);
			level5Flag = true;
		}
		
		if(level == 6 && level6Flag == false)
			level6Flag = true;
		
		// "Fade" is sent only while levelOffset is strictly between 195 and 200, that is, during
		// level 6's final climb of offset.
		if(level6Flag)
		{
			
			if(!(levelOffset <= 195) && !(levelOffset >= 200))
				theCore.SendMessage("Fade");
		}
			
		
		
		//For Level Changing
		if(distanceFallen > level2 )
			level = 2;
		// The thresholds are tested in rising order, so the highest one passed sets the level.
		// These checks only raise the level; they never lower it.
		if(level == 2)
			if(!(levelOffset >= 45))
				levelOffset += 0.1f;
		if(distanceFallen > level3 )
			level = 3;
		if(level == 3)
			if(!(levelOffset >= 85))
				levelOffset += 0.1f;
		if(distanceFallen > level4 )
			level = 4;
		if(level == 4)		
			if(!(levelOffset >= 125))
				levelOffset += 0.1f;
		if(distanceFallen > level5 )
			level = 5;
		if(level == 5)		
			if(!(levelOffset >= 174))
				levelOffset += 0.1f;
			
		if(distanceFallen > level6 )
			level = 6;
		if(level == 6)	
			if(!(levelOffset >= 200))
			levelOffset += 0.1f;
		if(distanceFallen > level7 )
			level = 7;
		
		
		if(level == 7)
		{
			vortex.transform.Translate(0f,0.1f,0,Space.World);
				
			
		}
		
		
		//This places gravity for the game
		downGrav = -2.8f;
		// Each level adds 1 to the downward pull, from -2.8 up to -7.8 at level 6; level 7 is not
		// listed, so it keeps -2.8.
		if(level == 2)
			downGrav = -3.8f;
		if(level == 3)
			downGrav = -4.8f;
		if(level == 4)
			downGrav = -5.8f;
		if(level == 5)
			downGrav = -6.8f;
		if(level == 6)
			downGrav = -7.8f;
		
		
		GameObject thePower = null;
		
		
		
		
		// On level 1, about one step in 100 spawns candy 3.5 units left of the monkey and 3 to 5
		// units below it. The three 1-in-3 draws are independent, so zero to three candies can
		// appear at once.
		if(level == 1)
			if(Random.Range(0, 100) < 1)
			{
				
				float spawnUp = Random.Range(0f, 2f);
				
				if(Random.Range(1,4) == 1)
				thePower = (GameObject) Instantiate(oneEyeCandyA, 
		    	new Vector3(monkeyObject.transform.position.x - 3.5f, 
				monkeyObject.transform.position.y - (3 + spawnUp), 
				monkeyObject.transform.position.z),
		    	transform.rotation);
				
				if(Random.Range(1,4) == 2)
				thePower = (GameObject) Instantiate(oneEyeCandyB, 
		    	new Vector3(monkeyObject.transform.position.x - 3.5f, 
				monkeyObject.transform.position.y - (3 + spawnUp), 
				monkeyObject.transform.position.z),
		    	transform.rotation);
				
				if(Random.Range(1,4) == 3)
				thePower = (GameObject) Instantiate(oneEyeCandyC, 
		    	new Vector3(monkeyObject.transform.position.x - 3.5f, 
				monkeyObject.transform.position.y - (3 + spawnUp), 
				monkeyObject.transform.position.z),
		    	transform.rotation);	
		
				
			}
		
		
		// High drag of 50 is set once, when the count reaches 1. On the first step where it is
		// already 0, the else branch sets the limbs back to 0 and the Root to 5, and it keeps
		// doing so on every step.
		if(kCountdown > 0)
		{
			
			kCountdown--;
			
			if(kCountdown == 1)
			{
				GameObject.Find("LThigh").rigidbody.drag = 50;
				GameObject.Find("LShin").rigidbody.drag = 50;
				GameObject.Find("LUpperArm").rigidbody.drag = 50;
				GameObject.Find("LForearm").rigidbody.drag = 50;
				
				GameObject.Find("RUpperArm").rigidbody.drag = 50;
				GameObject.Find("RForearm").rigidbody.drag = 50;
				GameObject.Find("RThigh").rigidbody.drag = 50;
				GameObject.Find("RShin").rigidbody.drag = 50;	
			}
		}
		else
		{
			GameObject.Find("Root").rigidbody.drag = 5;
			GameObject.Find("LThigh").rigidbody.drag = 0;
			GameObject.Find("LShin").rigidbody.drag = 0;
			GameObject.Find("LUpperArm").rigidbody.drag = 0;
			GameObject.Find("LForearm").rigidbody.drag = 0;
			
			GameObject.Find("RUpperArm").rigidbody.drag = 0;
			GameObject.Find("RForearm").rigidbody.drag = 0;
			GameObject.Find("RThigh").rigidbody.drag = 0;
			GameObject.Find("RShin").rigidbody.drag = 0;	
				
		}
		
		
		
		// backGuide is kept levelOffset above the monkey, while frontGuide follows the monkey
		// exactly.
		float newBackX = monkeyObject.transform.position.x;
		Vector3 newBack = backGuide.transform.position;
		newBack.x = newBackX;
		backGuide.transform.position = newBack;
		
		float newBackY = monkeyObject.transform.position.y + levelOffset;
		Vector3 newBack2 = backGuide.transform.position;
		newBack2.y = newBackY;
		backGuide.transform.position = newBack2;
		
		
		
		float newFrontX = monkeyObject.transform.position.x;
		Vector3 newFront = frontGuide.transform.position;
		newFront.x = newFrontX;
		frontGuide.transform.position = newFront;
		
		float newFrontY = monkeyObject.transform.position.y;
		Vector3 newFront2 = frontGuide.transform.position;
		newFront2.y = newFrontY;
		frontGuide.transform.position = newFront2;
		
		
		//For Background Parallax
		float targetX = Mathf.Lerp(transform.position.x, monkeyObject.transform.position.x, 0.7f);
		// Each step this object covers 70% of the gap to the monkey; if it sits at x 0 and the
		// monkey at x 10, it moves to 7.
		Vector3 transformPosX = transform.position;
		transformPosX.x = targetX;
		transform.position = transformPosX;
		
		float targetY = Mathf.Lerp(transform.position.y, monkeyObject.transform.position.y, 0.7f);
		Vector3 transformPosY = transform.position;
		transformPosY.y = targetY;
		transform.position = transformPosY;
		
		// Facing the monkey after the move keeps it centred in view.
		transform.LookAt(monkeyObject.transform);
		
		
		
		

		// The cap rises with the level, from 100 to 300 at level 6; level 7 gets 100.
		maxBubbles = 100;
		if(level == 2)
			maxBubbles = 150;
		if(level == 3)
			maxBubbles = 175;
		if(level == 4)
			maxBubbles = 200;
		if(level == 5)
			maxBubbles = 225;
		if(level == 6)
			maxBubbles = 300;
		
			
		// These checks run in order and the last one that matches sets gravity. Upright, or with
		// the tilt inside ±0.2, it is the level's own; a tilt past ±0.2 overrides that, and the
		// Windows player always ends up with no sideways pull.
		if(Input.deviceOrientation == DeviceOrientation.Portrait || Input.acceleration.y <= 0.2f && Input.acceleration.y >= -0.2f)
			Physics.gravity = new Vector3(0, downGrav, 0);
		if(!(Input.acceleration.y <= 0.2f))
			Physics.gravity = new Vector3(-9, downGrav, 0);
		if(!(Input.acceleration.y >= -0.2f))
			Physics.gravity = new Vector3(9, downGrav, 0);
		
		
		if(Application.platform == RuntimePlatform.WindowsPlayer)
			Physics.gravity = new Vector3(0, downGrav, 0);
		
	
		// Forces apply when a key is released and not while the skeleton countdown runs; down
		// pushes harder than the other three directions.
		if(Input.GetKeyUp(KeyCode.LeftArrow) && skelCounter == 0)
			monkeyObject.rigidbody.AddForce(new Vector3(-9000, 0, 0));	
		
		if(Input.GetKeyUp(KeyCode.RightArrow)&& skelCounter == 0)
			monkeyObject.rigidbody.AddForce(new Vector3(9000, 0, 0));	
		
		if(Input.GetKeyUp(KeyCode.UpArrow)&& skelCounter == 0)
			monkeyObject.rigidbody.AddForce(new Vector3(0, 9000, 0));
		
		if(Input.GetKeyUp(KeyCode.DownArrow)&& skelCounter == 0)
			monkeyObject.rigidbody.AddForce(new Vector3(0, -10000, 0));
		
	
		
		 // Only the first touch counts, and only while it is moving. Touches within 128 pixels of
		 // the right edge or the bottom edge are ignored.
		 if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
			if(skelCounter == 0)
			{
             
			
				// Get movement of the finger since last frame
			Vector2 touchDelta;
			touchDelta = Input.GetTouch(0).deltaPosition;
			float touchThreshHold = 128;
			
				// The larger axis of the swipe wins, and equal axes add no force. A delta of (12,
				// 3) pushes sideways with 2400; vertical swipes use delta × 50.
				if(Mathf.Abs(touchDelta.x) > Mathf.Abs(touchDelta.y))
					if(!(Input.GetTouch(0).position.x >= Screen.width - touchThreshHold))
						if(!(Input.GetTouch(0).position.y <= touchThreshHold))
						{
							monkeyObject.rigidbody.AddForce(new Vector3(touchDelta.x * 200, 0, 0));
						}
				
				
				if(Mathf.Abs(touchDelta.y) > Mathf.Abs(touchDelta.x))
					if(!(Input.GetTouch(0).position.x >= Screen.width - touchThreshHold))
						if(!(Input.GetTouch(0).position.y <= touchThreshHold))
							monkeyObject.rigidbody.AddForce(new Vector3(0, touchDelta.y * 100/2, 0));
				
			}
		
		// Escape and Home trigger while held, Q and M on release. These are read here, so they
		// have no effect while the time scale is 0.
		if(Input.GetKey (KeyCode.Escape))
			messagebox = true;
		
		if(Input.GetKey (KeyCode.Home))
			messagebox = true;
		
		if(Input.GetKeyUp (KeyCode.Q))
			messagebox = true;
		
		if(Input.GetKeyUp (KeyCode.M))
			menubox = true;
		
	}
	
	
}
