/*
 * Keeps a coin in play near a root object instead of destroying it. Start finds that root by its
 * hierarchy path. Each physics step, once the coin is more than 30 units from the main camera, it
 * is moved into a band around the root chosen by C1L2R3. Touching an object tagged "Monkey" sends
 * AddCoin to monkeyObject, shows a half-second particle effect, moves the coin into the same band
 * and plays coinDing.
 */
using UnityEngine;

[System.Serializable]
public class CoinBubbleScript : MonoBehaviour {

	public GameObject monkeyObject;
	public GameObject particleObject;
	public AudioClip coinDing;
	public int C1L2R3;
	public GameObject monkeyRoot;
	
	// Use this for initialization
	public virtual void Start () {
		// Found by path once, here; FixedUpdate and OnCollisionEnter both read it, so the object
		// must exist when Start runs.
		monkeyRoot = GameObject.Find("PingDong/Root");
	}
	
	public virtual void FixedUpdate () {
		// Distance is measured in 3D from the camera, not from the root the coin is placed around,
		// and relocation leaves z unchanged.
		if(Vector3.Distance(this.transform.position, Camera.main.transform.position) > 30)
		{
			if(C1L2R3 == 1)
			{
				// Integer Random.Range excludes its maximum. With the root at x=100, this band
				// puts x at 95–104 and y 8–24 units below the root.
				var newX = Random.Range(-5, 5) + monkeyRoot.transform.position.x;
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(newX , this.gameObject.transform.position.y, this.gameObject.transform.position.z);
				var newY = monkeyRoot.transform.position.y - Random.Range(8, 25);
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x , newY, this.gameObject.transform.position.z);
			}
			
			if(C1L2R3 == 2)
			{
				// With the root at x=100 the coin lands at x 80–89. Subtracting -5..14 puts y
				// anywhere from 5 above to 14 below the root, and band 3 mirrors this at x
				// 110–119.
				var newX = Random.Range(-20, -10) + monkeyRoot.transform.position.x;
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(newX , this.gameObject.transform.position.y, this.gameObject.transform.position.z);
				var newY = monkeyRoot.transform.position.y - Random.Range(-5, 15);
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x , newY, this.gameObject.transform.position.z);
			}
			
			if(C1L2R3 == 3)
			{
				var newX = Random.Range(10, 20) + monkeyRoot.transform.position.x;
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(newX , this.gameObject.transform.position.y, this.gameObject.transform.position.z);
				var newY = monkeyRoot.transform.position.y - Random.Range(-5, 15);
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x , newY, this.gameObject.transform.position.z);
			}
			
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		if(collision.transform.tag == "Monkey")
		{
			monkeyObject.SendMessage("AddCoin");
			GameObject coinEffect = (GameObject)Instantiate(particleObject, this.transform.position, this.transform.rotation);
			Destroy(coinEffect, 0.5f);
			// The coin is moved rather than destroyed, so it can be collected again; a C1L2R3
			// outside 1–3 leaves it where it is.
			if(C1L2R3 == 1)
			{
				var newX = Random.Range(-5, 5) + monkeyRoot.transform.position.x;
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(newX , this.gameObject.transform.position.y, this.gameObject.transform.position.z);
				var newY = monkeyRoot.transform.position.y - Random.Range(8, 25);
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x , newY, this.gameObject.transform.position.z);
			}
			
			if(C1L2R3 == 2)
			{
				var newX = Random.Range(-20, -10) + monkeyRoot.transform.position.x;
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(newX , this.gameObject.transform.position.y, this.gameObject.transform.position.z);
				var newY = monkeyRoot.transform.position.y - Random.Range(-5, 15);
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x , newY, this.gameObject.transform.position.z);
			}
			
			if(C1L2R3 == 3)
			{
				var newX = Random.Range(10, 20) + monkeyRoot.transform.position.x;
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(newX , this.gameObject.transform.position.y, this.gameObject.transform.position.z);
				var newY = monkeyRoot.transform.position.y - Random.Range(-5, 15);
				this.gameObject.transform.position = this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x , newY, this.gameObject.transform.position.z);
			}
			
			// Mute is set again before each play, so a change to StatHolderScript.soundoff takes
			// effect.
			this.audio.mute = StatHolderScript.soundoff;
			this.audio.PlayOneShot(coinDing);
		}
	}
	
	public virtual void OnDestroy() {

	}
}
