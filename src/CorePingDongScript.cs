using UnityEngine;

/// <summary>
/// Keeps the monkey's stats, draws the overlay and handles life loss, reloading, pickups and the
/// move to the next level.
/// </summary>
public class CorePingDongScript : MonoBehaviour {

	//Input writes
	public GameObject tubeCliff;
	public AudioClip ouch01;
	public AudioClip ouch02;
	public AudioClip getOff;
	public GUIStyle myGUIStyle;
	public GUIStyle myOtherGUI;
	public GUIStyle whiteCenteredGUI;
	public GUIStyle dialogGUI;
	public GUIStyle dialog2GUI;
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
	public GameObject deathSkull;
	public GameObject pingSkeleton;
	public int skelDelay;
	public GameObject thePoof;
	
	public AudioClip zhoom;
	//EndInput writes
	
	//Below are stats that deal with the monkey and reloading for when he loses a life
	private bool messagebox;
	private int skullCounter;
	/// <summary>
	/// Start overwrites these defaults with the values in StatHolderScript.
	/// </summary>
	private int distanceFallen=1800;
	private int numCoins;
	private int monkeyLife=100;
	private int numLives=4;
	private int monkeyArmor;
	private bool dieDieDie;
	private int reLoadCounter;
	private int snakeHitTimer;
	
	//Sets up the GUI in the scene
	public virtual void OnGUI(){
		//The three lines directly below start initiate certain aspects of the GUI - following the top, left side, and right side appropriately
		GUI.Label(new Rect(Screen.width/2 - 128,Screen.height - 139, 256, 256), centerInterface);
		GUI.Label(new Rect(0,-3, 160, 160), topLeftInterface);
		GUI.Label(new Rect(Screen.width - 150 , -6, 160, 160), topRightInterface);
		
	//The two lines below create the counter for height traveled and the amount of coins
		GUI.Label(new Rect(Screen.width-270, 21, 256, 64), distanceFallen.ToString(), myGUIStyle);
		GUI.Label(new Rect(16, 21, 256, 64), numCoins.ToString(), myOtherGUI);
		
	//From here until the 'if(numLives>2)' lines creates conditional images decending in order.  The images are
	//created based off of the 'monkeyLife' variable.
		if (monkeyLife >84)
			GUI.Label(new Rect(Screen.width/2 - 60 , Screen.height - 180, 120, 120), face01);
		else if (monkeyLife >70)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 180, 120, 120), face02);
		else if (monkeyLife >60)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 180, 120, 120), face03);
		else if (monkeyLife >50)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 180, 120, 120), face04);
		else if (monkeyLife >40)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 180, 120, 120), face05);
		else if (monkeyLife >30)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 180, 120, 120), face06);
		else if (monkeyLife >20)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 180, 120, 120), face07);
		else if (monkeyLife >10)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height-180, 120, 120), face08);
		else if (monkeyLife >0 )
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 180, 120, 120), face09);
		else if (monkeyLife < 1)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 180, 120, 120), face10);
//EndImages
		
	//This next part is for stacking the lives of the monkey on top of each other
		if(numLives >2)
			GUI.Label(new Rect(Screen.width/2-103 , Screen.height - 135, 64, 64), lifeShroom);
		// The icons sit two on each side of the face, so up to four lives show.
		if(numLives >3)
			GUI.Label(new Rect(Screen.width/2-135 , Screen.height - 135, 64, 64), lifeShroom);
		if(numLives >1)
			GUI.Label(new Rect(Screen.width/2 + 32, Screen.height - 135, 64, 64), lifeShroom);
		// With no lives left no icon is drawn, and dieDieDie is set on every GUI pass.
		if(numLives >0)
			GUI.Label(new Rect(Screen.width/2 + 64, Screen.height - 135, 64, 64), lifeShroom);
		else dieDieDie = true;
	//END Lives
		
	//Puts armor on the monkey when he has some
		if(monkeyArmor >0)
			GUI.Label(new Rect(Screen.width/2 - 60, Screen.height - 185, 120, 120), armor);
	//End conditional armor
	
	//The reload sequence for when the monkey has lost a life.
		if(reLoadCounter>0 && skelDelay == 0)
			GUI.Label(new Rect((Screen.width/2) - reLoadCounter*1.5f, Screen.height*.667f, (reLoadCounter*3), (reLoadCounter*3)), lifeShroom, whiteCenteredGUI);
	//End reload sequence
	
	//The next lines of grabbed 'GUI' code are for when you push the 'ESC' key on the keyboard and it pops up a box asking if you're sure you want to close
	//the game down.
		if(messagebox == true){
			// A timeScale of 0 stops FixedUpdate, so only the No button can resume play.
			Time.timeScale = 0;
			GUI.Box(new Rect(Screen.width/2 - 200, Screen.height/5, 400, 400), "", dialogGUI);
			if(GUI.Button( new Rect(Screen.width/2 , Screen.height/3 + 10, 150, 150), "No", dialog2GUI))
			{ messagebox = false; Time.timeScale=1;}
			if(GUI.Button( new Rect(Screen.width/2 - 150, Screen.height/3 + 10, 150, 150), "Yes", dialog2GUI)) Application.Quit(); 
		}
	//END Escape option message box GUI
	
	}//end OnGUI
	
	//The start method at the beginning of each scene...
	public virtual void Start(){
		// The stats are read from static fields so that they carry over when Application.LoadLevel
		// starts a new scene.
		distanceFallen = StatHolderScript.totalFeet;
		numCoins = StatHolderScript.totalCoins;
		monkeyLife = StatHolderScript.theLife;
		numLives = StatHolderScript.numberOfLives;
		monkeyArmor = StatHolderScript.theArmor;
	}
	//END Start
	
	//This is the method that will run all stats for the monkey.
	public virtual void FixedUpdate(){
	
	//This first part if conditional matches the 'escape' key to pop up the message box for if you want to quit the game.
		if(Input.GetKey(KeyCode.Escape))
			messagebox = true;
	//End open message box on escape
	
	//While the devil is not dying, the monkey's stats are kept up to date.  When his life runs out he loses a life and a skeleton
	//is left behind; when no lives remain the 'skullCounter' starts counting down, and when it is equal to 1 the next level loads.
		if(CoreDevilScript.dying == false){
			distanceFallen = StatHolderScript.totalFeet;
			numCoins = StatHolderScript.totalCoins;
			if(monkeyLife <=0){
				// The skeleton stays for 120 steps before the shrink countdown starts.
				skelDelay = 120;
				numLives-=1;
				StatHolderScript.numberOfLives = numLives;
				// This is also true when the last life is lost and numLives drops to 0, so life
				// refills and a skeleton spawns then too.
				if(numLives >=0){
					monkeyLife = 100;
					// Counting down by 2 from 100 takes 50 steps, and all values stay even, so the
					// checks for 98 and 0 are each hit exactly once.
					reLoadCounter = 100;
					GameObject clone = (GameObject)Instantiate(pingSkeleton, gameObject.transform.position, gameObject.transform.rotation);
					// The skeleton spawns 2 units up in local space and is unparented so it stays
					// put while the monkey moves.
					clone.transform.Translate(0,2,0);
					clone.transform.parent = null;
				}
			}
			
			// This only arms when the counter is 0, so a running skull countdown is never
			// restarted.
			if(numLives < 1 && skullCounter==0){
				skullCounter = 30;
				}
	//End life loss conditional
	
	//This next string of conditionals shrinks the monkey away while he reloads.
			if(reLoadCounter > 0){
				// The monkey shrinks to almost nothing instead of being disabled, so this script
				// keeps running.
				gameObject.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
				// Clearing both turn flags also pauses CoreSpawningScript, which only spawns while
				// a flag is set.
				CoreLevelScript.lTurnFlag = false;
				CoreLevelScript.rTurnFlag = false;
				// 98 is the value after the first decrement, so the sound plays once.
				if(reLoadCounter ==98)
					audio.PlayOneShot(zhoom);
				if(skelDelay == 0){
					reLoadCounter -=2;
					if(reLoadCounter == 0){
						GameObject poof=(GameObject)Instantiate(thePoof, gameObject.transform.position, gameObject.transform.rotation);
						Destroy(poof, 1);
					}
				} else skelDelay -=1;
			}else
				gameObject.transform.localScale = new Vector3(1,1,1);
	//End reloading
	
	//This next string of conditionals checks to make sure that the monkey doesn't have too much health and that the snake bite is a timer variable
		if(monkeyLife > 100) monkeyLife = 100;	
		
		// After a snake bite, further bites are ignored for 30 fixed steps.
		if(snakeHitTimer > 0) snakeHitTimer -=1;
		
	//Shows the death skull and grows it while counting down
		if(skullCounter>0){
			deathSkull.renderer.enabled = true;
			// The skull grows by 10% per step. Over 29 steps it ends up about 1.1^29 ≈ 16 times
			// its size.
			deathSkull.transform.localScale = deathSkull.transform.localScale*1.1f;
			skullCounter-=1;
		}
		
	//Spawn a new level when this counter is 1
		if(skullCounter ==1){
			StatHolderScript.totalFeet = distanceFallen;
			StatHolderScript.totalCoins = numCoins;
			StatHolderScript.theLife = monkeyLife;
			StatHolderScript.numberOfLives = numLives;
			StatHolderScript.theArmor = monkeyArmor;
			Application.LoadLevel(2);
			
		}
		}else animation.Play("Jump");
	}//End FixedUpdate
	
	//What happens when the monkey hits things in the level.  Hazards hurt him, while bananas, extra lives and coins
	//add to his stats.
	public virtual void OnCollisionEnter(Collision collision){
		int dim;
		if(CoreDevilScript.dying == false){
			// The damage is 40 for a rock, 30 for a fireball and 20 for a small fireball.
			if(collision.transform.tag =="Rock")
			{	
				tubeCliff.SendMessage("HitTheMonkey");
				monkeyLife -=40;
				// The integer overload excludes the maximum, so this picks 0 or 1 for one of the
				// two ouch sounds.
				dim = Random.Range(0,2);
				print(dim);
				if(dim ==0)
					audio.PlayOneShot(ouch01);
				else
					audio.PlayOneShot(ouch02);
			}
			
			if(collision.transform.tag =="FireBall")
			{
				tubeCliff.SendMessage("HitTheMonkey");
				monkeyLife-=30;
				dim = Random.Range(0,2);
				print(dim);
				if(dim ==0)
					audio.PlayOneShot(ouch01);
				else
					audio.PlayOneShot(ouch02);
			}
			
			if(collision.transform.tag =="SmallFireball")
			{
				tubeCliff.SendMessage("HitTheMonkey");
				monkeyLife -=20;
				dim = Random.Range(0,2);
				print(dim);
				if(dim ==0)
					audio.PlayOneShot(ouch01);
				else
					audio.PlayOneShot(ouch02);
			}
			//END Killers
			
			if(collision.transform.tag == "Banana")
				monkeyLife +=20;
			//END Banana
			
			if(collision.transform.tag =="Lifeobject")
			{	
				// Lives are capped at 4 to match the four icons.
				if(numLives < 4){
					numLives+=1;
					StatHolderScript.numberOfLives = numLives;
				}
				// This raises health to 83, which shows face02, but it never revives a monkey at
				// 0.
				if(monkeyLife <84 && monkeyLife > 0)
					monkeyLife = 83;
			}
			//END Lives
			
			if(collision.transform.tag == "Coin"){
				numCoins +=1;
				StatHolderScript.totalCoins = numCoins;
			}
			//END Coin
			
			if(collision.transform.tag == "BoneSnake" && snakeHitTimer ==0){
				monkeyLife-=10;
				audio.PlayOneShot(getOff);
				// The bite timer is set here and counted down in FixedUpdate.
				snakeHitTimer = 30;
			}
			}
		
		}//End Collision detection
	
}
