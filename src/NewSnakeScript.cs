/*
 * Keeps an enemy recycling around the object found at PingDong/Root. Each physics step replays the
 * idle animation. Once the enemy is more than 30 units from the main camera, it moves to a random
 * spot in the lane chosen by C1L2R3. On touching a Monkey-tagged collider it sends MinusLife 10 to
 * camHolder, leaves short-lived bones and a puff, moves to a new spot by the same rules and plays
 * a shriek.
 */
using UnityEngine;

[System.Serializable]
public class NewSnakeScript : MonoBehaviour
{
	public GameObject camHolder;
	public GameObject daBones;
	
	public GameObject poof;
	
	public AudioClip pterrorDactyl;
	
	/// <summary>
	/// Lane selector read by both FixedUpdate and OnCollisionEnter: 1, 2 and 3 pick the three
	/// placement rules, and any other value means the enemy is never repositioned.
	/// </summary>
	public int C1L2R3;

	public GameObject monkeyRoot;
	
	public virtual void Start()
	{
		// Speed 4 plays the idle clip four times faster than authored, and FixedUpdate keeps
		// calling Play so it stays active.
		animation["idle"].speed = 4;
		animation.Play("idle");
		
		// Looked up by path once, and the placement code reads its position, so an object must
		// exist at that path when Start runs.
		monkeyRoot = GameObject.Find("PingDong/Root");
	}
	
	public virtual void FixedUpdate()
	{
		animation.Play("idle");

		// Repositioning only happens beyond 30 units from Camera.main, so the enemy stays where it
		// is while closer than that.
		if( Vector3.Distance(transform.position, Camera.main.transform.position) > 30)
		{
			if(C1L2R3==1)
			{
				// Integer Random.Range excludes its upper bound, so x lands from root.x-5 to
				// root.x+4 and y 8 to 24 units below the root. For example, draws 3 and 10 with
				// the root at x 0, y 50 give (3, 40, -30.6).
				float tempSlewX = Random.Range(-5, 5) + monkeyRoot.transform.position.x;
				// transform.position returns a struct copy, so each axis is changed on a copy and
				// written back, which ends up the same as one assignment of all three.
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
				// Lane 2 sits left of the root, with x from root.x-20 to root.x-11. The drawn
				// -5..14 is subtracted, so y runs from root.y+5 down to root.y-14.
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
				// Lane 3 mirrors lane 2 to the right, with x from root.x+10 to root.x+19 and the
				// same height spread.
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
			// SendMessage calls MinusLife on every script of camHolder, which PeopleEaterScript
			// fills with its monkeyObject when it spawns this snake.
			camHolder.SendMessage("MinusLife", 10);

			GameObject spawnedBones;
			// Bones appear where the hit happened, before the placement below moves the enemy
			// away, and are removed after 3 seconds.
			spawnedBones = (GameObject)Object.Instantiate(daBones, gameObject.transform.position,gameObject.transform.rotation);
			spawnedBones.transform.localScale = new Vector3(1,1,1);
			Object.Destroy(spawnedBones,3);
			
			GameObject spawnedPoof;
			spawnedPoof = (GameObject)Object.Instantiate(poof, gameObject.transform.position,gameObject.transform.rotation);
			// Lifted 1.5 units along the puff's own up axis and removed after 1 second.
			spawnedPoof.transform.Translate(0,1.5f,0);
			Object.Destroy(spawnedPoof,1);

			// Same lane placement as in FixedUpdate, so after a hit the enemy jumps from the
			// contact point to a fresh spot near the root.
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

			// Mute is refreshed from the global sound setting before every shot, so toggling sound
			// takes effect on the next hit.
			audio.mute = StatHolderScript.soundoff;
			audio.PlayOneShot(pterrorDactyl);
		}
	}
}
