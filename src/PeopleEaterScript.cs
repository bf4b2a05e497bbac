/*
 * Drives an enemy that turns itself into a spike ball at FallingMonkey.level 2 or a snake at level
 * 5, handing on monkeyObject, its lane and the mute setting. At other levels it repositions in the
 * same three lanes as NewSnakeScript once more than 30 units from the main camera. Touching a
 * Monkey-tagged collider sends MinusLife 5 and plays a roar.
 */
using UnityEngine;

[System.Serializable]
public class PeopleEaterScript : MonoBehaviour
{
	public GameObject monkeyObject;
	
	public AudioClip rrawr;
	
	/// <summary>
	/// Lane 1, 2 or 3, copied into whichever replacement is spawned, and any other value turns off
	/// repositioning.
	/// </summary>
	public int C1L2R3;
	
	public GameObject monkeyRoot;

	public GameObject spikeObject;
	public GameObject snakeObject;

	public virtual void Start()
	{
		monkeyRoot = GameObject.Find("PingDong/Root");
		// Sets the default clip, while the hit sound passes rrawr to PlayOneShot directly.
		audio.clip = rrawr;
	}
	
	public virtual void FixedUpdate()
	{
		if(FallingMonkey.level==2)
		{
			GameObject spawnedBall = (GameObject)Object.Instantiate(spikeObject, gameObject.transform.position, gameObject.transform.rotation);
			// The spawned object must carry SpikeBallScript, or the cast yields null and the next
			// line throws.
			SpikeBallScript ballScript = (SpikeBallScript)spawnedBall.GetComponent(typeof(SpikeBallScript));
			ballScript.monkeyObject = monkeyObject;
			ballScript.C1L2R3 = C1L2R3;
			ballScript.audio.mute = StatHolderScript.soundoff;
			Object.Destroy(gameObject); // Bye bye, self
			enabled = false; // and no further step this frame
		}

		if(FallingMonkey.level==5)
		{
			GameObject spawnedSnake = (GameObject)Object.Instantiate(snakeObject, gameObject.transform.position, gameObject.transform.rotation);
			NewSnakeScript snakeScript = (NewSnakeScript)spawnedSnake.GetComponent(typeof(NewSnakeScript));
			// The snake's camHolder receives monkeyObject, so its MinusLife messages reach the
			// same object this enemy reports to.
			snakeScript.camHolder = monkeyObject;
			snakeScript.C1L2R3 = C1L2R3;
			snakeScript.audio.mute = StatHolderScript.soundoff;
			Object.Destroy(gameObject); // Bye bye, self
			enabled = false; // and no further step this frame
		}

		// This check still runs in the step that spawned a replacement, because neither Destroy
		// nor disabling ends the method, and Destroy waits for the end of the frame.
		if( Vector3.Distance(transform.position, Camera.main.transform.position) > 30)
		{
			// Same lane rules and ranges as NewSnakeScript.FixedUpdate.
			if(C1L2R3==1)
			{
				float tempSlewX = Random.Range(-5, 5) + monkeyRoot.transform.position.x;
				Vector3 tempPos = gameObject.transform.position;
				tempPos.x = tempSlewX;
				gameObject.transform.position = tempPos;

				float tempSlewY = monkeyRoot.transform.position.y - Random.Range(8,25);
				tempPos = gameObject.transform.position;
				tempPos.y = tempSlewY;
				gameObject.transform.position = tempPos;

				float tempSlewZ = -30.6f;
				tempPos = gameObject.transform.position;
				tempPos.z = tempSlewZ;
				gameObject.transform.position = tempPos;
			}

			if(C1L2R3==2)
			{
				float tempSlewX = Random.Range(-20, -10) + monkeyRoot.transform.position.x;
				Vector3 tempPos = gameObject.transform.position;
				tempPos.x = tempSlewX;
				gameObject.transform.position = tempPos;

				float tempSlewY = monkeyRoot.transform.position.y - Random.Range(-5,15);
				tempPos = gameObject.transform.position;
				tempPos.y = tempSlewY;
				gameObject.transform.position = tempPos;

				float tempSlewZ = -30.6f;
				tempPos = gameObject.transform.position;
				tempPos.z = tempSlewZ;
				gameObject.transform.position = tempPos;
			}

			if(C1L2R3==3)
			{
				float tempSlewX = Random.Range(10, 20) + monkeyRoot.transform.position.x;
				Vector3 tempPos = gameObject.transform.position;
				tempPos.x = tempSlewX;
				gameObject.transform.position = tempPos;

				float tempSlewY = monkeyRoot.transform.position.y - Random.Range(-5,15);
				tempPos = gameObject.transform.position;
				tempPos.y = tempSlewY;
				gameObject.transform.position = tempPos;

				float tempSlewZ = -30.6f;
				tempPos = gameObject.transform.position;
				tempPos.z = tempSlewZ;
				gameObject.transform.position = tempPos;
			}
		}
	}
	
	public virtual void OnCollisionEnter( Collision collision )
	{
		if(collision.transform.tag=="Monkey")
		{

			// Costs 5 without repositioning, so each new contact with the monkey costs another 5.
			monkeyObject.SendMessage("MinusLife", 5);
			audio.mute = StatHolderScript.soundoff;
			audio.PlayOneShot(rrawr);

		}
	}

	public virtual void OnDestroy()
	{

	}
}
