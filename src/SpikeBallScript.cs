/*
 * On its first physics step at level 1, 3 or 4, the ball replaces itself with a level-specific
 * enemy at its own position and rotation, passing on its column and, for most types, the sound
 * setting. At other levels it stays. Whenever it is more than 30 units from the main camera, it is
 * moved back near PingDong/Root inside a band chosen by its column. Contact with an object tagged
 * Monkey sends a 5-point MinusLife to monkeyObject and plays its noise.
 */
using UnityEngine;

public class SpikeBallScript : MonoBehaviour {
	
	public GameObject monkeyObject;
	
	public AudioClip noise;
	
	/// <summary>
	/// Copied to each spawned enemy and used below to pick the respawn band; the respawn code
	/// handles the values 1, 2 and 3.
	/// </summary>
	public int C1L2R3; //column#
	
	//ENEMIES
	public GameObject monkeyRoot;
	public GameObject toby;
	public GameObject peopleEater;
	public GameObject tikiPygmy;
	public GameObject frogBubble;
	public GameObject theDude;
	public GameObject theSnake;
	
	 private bool deadFlag;
	
	// Use this for initialization
	public void Start () {
		// Looked up by path at start; the respawn code reads this object's position.
		monkeyRoot=GameObject.Find("PingDong/Root");
		audio.clip=noise;
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		
		if (FallingMonkey.level==1)
			{
				// The int Random.Range gives 0 to 99, which is 50 even and 50 odd values, so each
				// enemy type is equally likely.
				int randomNumber=Random.Range(0,100);
				if (randomNumber%2==0)
					{
					GameObject spawnedToby=(GameObject)Instantiate(toby,gameObject.transform.position,gameObject.transform.rotation);
					TobyScript s = (TobyScript) spawnedToby.GetComponent(typeof(TobyScript));
					s.monkeyObject=monkeyObject;
					s.C1L2R3=C1L2R3;
					s.audio.mute=StatHolderScript.soundoff;
					deadFlag=true;
					// Execution continues after this block, so deadFlag keeps the respawn code
					// below from touching this object after DestroyImmediate has removed it.
					DestroyImmediate(gameObject);
					
					}
					else
					{
					GameObject spawnedEater=(GameObject)Instantiate(peopleEater,gameObject.transform.position,gameObject.transform.rotation);
					// The turn is a random 150 to 209 degrees about y, so the eater faces roughly
					// back the way the ball faced.
					spawnedEater.transform.Rotate(0,Random.Range(150,210),0);
					PeopleEaterScript e = (PeopleEaterScript) spawnedEater.GetComponent(typeof(PeopleEaterScript));
					e.monkeyObject=monkeyObject;
					e.C1L2R3=C1L2R3;
					e.audio.mute=StatHolderScript.soundoff;
					deadFlag=true;
					DestroyImmediate(gameObject);
					}
			}
		
		if (FallingMonkey.level==3)
			{
					GameObject spawnedPygmy=(GameObject)Instantiate(tikiPygmy,gameObject.transform.position,gameObject.transform.rotation);
					// GetComponentInChildren finds the script even when it sits on a child of the
					// spawned object.
					TikimanScript t = (TikimanScript) spawnedPygmy.GetComponentInChildren(typeof(TikimanScript));
					t.C1L2R3=C1L2R3;
					t.audio.mute=StatHolderScript.soundoff;
					deadFlag=true;
					DestroyImmediate(gameObject);
			}
			
		if (FallingMonkey.level==4)
			{
					GameObject spawnedDude=(GameObject)Instantiate(theDude,gameObject.transform.position,gameObject.transform.rotation);
					spawnedDude.transform.Rotate(0,Random.Range(150,210),0);
					GeoBroScript t = (GeoBroScript) spawnedDude.GetComponentInChildren(typeof(GeoBroScript));
					t.C1L2R3=C1L2R3;
					deadFlag=true;
					DestroyImmediate(gameObject);
			}
			
			
		////RE SPAWN AROUND US
		if (!deadFlag)
		if (Vector3.Distance(transform.position,Camera.main.transform.position) > 30)
			{
				// Column 1 lands 5 units left to 4 units right of the root and 8 to 24 below it.
				// Columns 2 and 3 use x offsets of -20 to -11 and 10 to 19, and a y from 5 above
				// to 14 below. z is set to -30.6 in every case. Example: root at (0, 100), column
				// 3, with draws 12 and 3, gives (12, 97, -30.6).
				if (C1L2R3==1)
					{
						gameObject.transform.position=new Vector3(Random.Range(-5,5) + monkeyRoot.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
						gameObject.transform.position=new Vector3(gameObject.transform.position.x,monkeyRoot.transform.position.y - Random.Range(8,25),gameObject.transform.position.z);
						gameObject.transform.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-30.6f);
					}
					
					if (C1L2R3==2)
					{
						gameObject.transform.position=new Vector3(Random.Range(-20,-10) + monkeyRoot.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
						gameObject.transform.position=new Vector3(gameObject.transform.position.x,monkeyRoot.transform.position.y - Random.Range(-5,15),gameObject.transform.position.z);
						gameObject.transform.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-30.6f);
					}
					
					if (C1L2R3==3)
					{
						gameObject.transform.position=new Vector3(Random.Range(10,20) + monkeyRoot.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
						gameObject.transform.position=new Vector3(gameObject.transform.position.x,monkeyRoot.transform.position.y - Random.Range(-5,15),gameObject.transform.position.z);
						gameObject.transform.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-30.6f);
					}
			}
	}
			
		
		
	/// <summary>
	/// The ball is not destroyed on contact, so each new collision with the Monkey costs another 5.
	/// </summary>
	public void OnCollisionEnter(Collision collision) {
			if(collision.transform.tag == "Monkey")
			{
				monkeyObject.SendMessage("MinusLife", 5);	
				audio.mute=StatHolderScript.soundoff;
				audio.PlayOneShot(noise);
			}
	}
	
	public void OnDestroy () {
	}
}
