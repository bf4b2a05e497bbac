/*
 * Moves an object that costs the monkey 5 lives on contact. When the camera is more than 30 units
 * away, the object is placed back near the monkey root in a band chosen by C1L2R3. At level 2 it
 * is replaced by spikeObject, which inherits monkeyObject and the lane value.
 */
using UnityEngine;

[System.Serializable]
public class TobyScript : MonoBehaviour
{
	public GameObject monkeyObject;
	
	public AudioClip noise;
	
	public int C1L2R3 = 0;
	
	public GameObject monkeyRoot;
	
	public GameObject spikeObject;
	
	bool deadFlag = false;
	
	// Use this for initialization
	void Start()
	{
		monkeyRoot = GameObject.Find("PingDong/Root");
		
		// This sets the source's default clip; the collision sound itself is played through
		// PlayOneShot.
		audio.clip = noise;
	}
	
	void FixedUpdate()
	{
		if(FallingMonkey.level == 2)
		{
			GameObject sb = (GameObject) Instantiate(spikeObject , transform.position , transform.rotation);
			
			SpikeBallScript s = (SpikeBallScript) sb.GetComponent(typeof(SpikeBallScript));
			
			s.monkeyObject = this.monkeyObject;
			
			s.C1L2R3 = this.C1L2R3;
			
			deadFlag = true;
			// DestroyImmediate removes the object at once, and deadFlag makes the test below
			// short-circuit before it reads the destroyed transform.
			DestroyImmediate(gameObject);
		}
		
		if(deadFlag == false && (Vector3.Distance(transform.position, Camera.main.transform.position)) > 30)
		{
			
			if(C1L2R3 == 1)
			{
				// Lane 1 takes an x offset of -5 to 4 around the root, a y of 8 to 24 below it and
				// a fixed z of -30.6. Lanes 2 and 3 use the bands -20 to -11 and 10 to 19.
				float newX = Random.Range(-5, 5) + monkeyRoot.transform.position.x;
				Vector3 pos = gameObject.transform.position;
				pos.x = newX;
				gameObject.transform.position = pos;
				
				float newY = monkeyRoot.transform.position.y - Random.Range(8, 25);
				pos = gameObject.transform.position;
				pos.y = newY;
				gameObject.transform.position = pos;
				
				float newZ = -30.6f;
				pos = gameObject.transform.position;
				pos.z = newZ;
				gameObject.transform.position = pos;
			}
			
			if(C1L2R3 == 2)
			{
				float newX = Random.Range(-20, -10) + monkeyRoot.transform.position.x;
				Vector3 pos = gameObject.transform.position;
				pos.x = newX;
				gameObject.transform.position = pos;
				
				float newY = monkeyRoot.transform.position.y - Random.Range(-5, 15);
				pos = gameObject.transform.position;
				pos.y = newY;
				gameObject.transform.position = pos;
				
				float newZ = -30.6f;
				pos = gameObject.transform.position;
				pos.z = newZ;
				gameObject.transform.position = pos;
			}
			
			if(C1L2R3 == 3)
			{
				float newX = Random.Range(10, 20) + monkeyRoot.transform.position.x;
				Vector3 pos = gameObject.transform.position;
				pos.x = newX;
				gameObject.transform.position = pos;
				
				float newY = monkeyRoot.transform.position.y - Random.Range(-5, 15);
				pos = gameObject.transform.position;
				pos.y = newY;
				gameObject.transform.position = pos;
				
				float newZ = -30.6f;
				pos = gameObject.transform.position;
				pos.z = newZ;
				gameObject.transform.position = pos;
			}
			
		}
	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.transform.tag == "Monkey")
		{
			// Only colliders tagged Monkey count. MinusLife is sent by name with the value 5, so
			// monkeyObject needs a method that receives it.
			monkeyObject.SendMessage("MinusLife" , 5);
			audio.PlayOneShot(noise);
		}
			
	}

	void OnDestroy()
	{
	}

}
