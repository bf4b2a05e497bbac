/*
 * Drives an enemy that stays around the monkey found at PingDong/Root. Each physics step it turns
 * toward that monkey and fires slime balls on a random timer when the camera is at a middle
 * distance. Whenever the camera gets more than 30 units away, it jumps its parent back near the
 * monkey, in a band chosen by C1L2R3. At level 4 it swaps itself for spikeObject and destroys both
 * itself and its parent.
 */
using UnityEngine;

[System.Serializable]
public class TikimanScript : MonoBehaviour
{

	public GameObject camHolder;
	public GameObject slimeBall;
	public GameObject slimePort;
	public AudioClip woogaBooga;
	public AudioClip balloonPop;

	public int C1L2R3 = 0;

	public GameObject monkeyRoot;

	public GameObject spikeObject;

	int oogaCounter = 0;

	int monkeyHitCounter = 0;

	int blowCounter = 0;
	
	// Use this for initialization
	void Start ()
	{
		// This is the number of steps before the first shot; Random.Range with ints excludes the
		// max, so it gives 120 to 239 FixedUpdate steps.
		blowCounter = Random.Range(120 , 240);

		camHolder = GameObject.Find("CameraHolder");

		monkeyRoot = GameObject.Find("PingDong/Root");
	}
	
	void FixedUpdate ()
	{

		// Destroy is deferred to the end of the frame, so the rest of this step still runs on both
		// objects; disabled, this runs no further step of the frame.
		if(FallingMonkey.level == 4)
		{
			// Hands over to the level-4 spike object, copying over the lane value and the sound
			// setting; the object's yaw is a random 150 to 209 degrees.
			GameObject sb = (GameObject) Instantiate(spikeObject , transform.position , transform.rotation);
			
			sb.transform.eulerAngles = new Vector3(0, Random.Range(150, 210), 0);
			
			GeoBroScript v = (GeoBroScript) sb.GetComponent(typeof(GeoBroScript));
			
			v.C1L2R3 = this.C1L2R3;
			sb.audio.mute = StatHolderScript.soundoff;

			Destroy(this.gameObject);

			Destroy(this.gameObject.transform.parent.gameObject);
			this.enabled = false;

		}

		// Within 30 units of the camera nothing is moved; beyond that, the parent is placed again
		// near the monkey root.
		if( (Vector3.Distance(transform.position, Camera.main.transform.position)) <= 30)
		{
		}
		else
		{

			// Lane 1 is centred: x is the root's x plus -10 to 9, y is 8 to 24 below the root, and
			// z is fixed at -30.6. Each axis is written through a copy because Transform.position
			// returns a Vector3 value.
			if(C1L2R3 == 1)
			{
				float newX = Random.Range(-10, 10) + monkeyRoot.transform.position.x;
				Vector3 pos = gameObject.transform.parent.gameObject.transform.position;
				pos.x = newX;
				gameObject.transform.parent.gameObject.transform.position = pos;
				
				float newY = monkeyRoot.transform.position.y - Random.Range(8, 25);
				pos = gameObject.transform.parent.gameObject.transform.position;
				pos.y = newY;
				gameObject.transform.parent.gameObject.transform.position = pos;
				
				float newZ = -30.6f;
				pos = gameObject.transform.parent.gameObject.transform.position;
				pos.z = newZ;
				gameObject.transform.parent.gameObject.transform.position = pos;
			}
			
			// Lane 2 sits to the left, with an x offset of -20 to -11 and a y from 5 above to 14
			// below the root.
			if(C1L2R3 == 2)
			{
				float newX = Random.Range(-20, -10) + monkeyRoot.transform.position.x;
				Vector3 pos = gameObject.transform.parent.gameObject.transform.position;
				pos.x = newX;
				gameObject.transform.parent.gameObject.transform.position = pos;
				
				float newY = monkeyRoot.transform.position.y - Random.Range(-5, 15);
				pos = gameObject.transform.parent.gameObject.transform.position;
				pos.y = newY;
				gameObject.transform.parent.gameObject.transform.position = pos;
				
				float newZ = -30.6f;
				pos = gameObject.transform.parent.gameObject.transform.position;
				pos.z = newZ;
				gameObject.transform.parent.gameObject.transform.position = pos;
			}
			
			// Lane 3 mirrors lane 2 on the right, with an x offset of 10 to 19.
			if(C1L2R3 == 3)
			{
				float newX = Random.Range(10, 20) + monkeyRoot.transform.position.x;
				Vector3 pos = gameObject.transform.parent.gameObject.transform.position;
				pos.x = newX;
				gameObject.transform.parent.gameObject.transform.position = pos;
				
				float newY = monkeyRoot.transform.position.y - Random.Range(-5, 15);
				pos = gameObject.transform.parent.gameObject.transform.position;
				pos.y = newY;
				gameObject.transform.parent.gameObject.transform.position = pos;
				
				float newZ = -30.6f;
				pos = gameObject.transform.parent.gameObject.transform.position;
				pos.z = newZ;
				gameObject.transform.parent.gameObject.transform.position = pos;
			}
		}
		
		if(oogaCounter > 0)
			oogaCounter--;
		
		
		// The root is looked up again every step, so a replaced root is picked up; LookAt is
		// skipped while none is found.
		monkeyRoot = GameObject.Find("PingDong/Root");
		
		if(monkeyRoot != null)
			gameObject.transform.LookAt(monkeyRoot.transform.position);
		
		
		// Once the counter reaches zero, it stays there until a shot is fired, so the distance
		// test repeats each step. A shot needs the camera strictly between 7 and 20 units away.
		if(blowCounter > 0)
			blowCounter--;
		else
		{
			if( (Vector3.Distance(transform.position, Camera.main.transform.position)) < 20)
			{
				if( (Vector3.Distance(transform.position, Camera.main.transform.position)) > 7)
				{
					
					// The ball leaves slimePort along this object's forward, which LookAt above
					// aimed at the monkey, and is destroyed after 3 seconds.
					GameObject sb = (GameObject) Instantiate(slimeBall , slimePort.transform.position, transform.rotation);
					sb.rigidbody.AddForce(gameObject.transform.forward * 500);
					Destroy(sb , 3);
					
					SlimeBallScript s = (SlimeBallScript) sb.GetComponent(typeof(SlimeBallScript));
					
					s.camHolder = this.camHolder;
					
					sb.audio.mute = StatHolderScript.soundoff;
					
					blowCounter = Random.Range(120 , 240);
				}
				
			}
		}
		
		if(monkeyHitCounter > 0)
		{
			gameObject.transform.parent.transform.Translate(Vector3.up * .5f);
			monkeyHitCounter--;
		}
	}
}
