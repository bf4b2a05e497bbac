/*
 * Counts missed rock throws in a static counter shared by every instance. On the third miss it
 * spawns theRock at (0,100,0), pushes the rock toward the devil head each step and takes a devil
 * life; 30 steps later it tells zyngaDevil it was hit.
 */
using UnityEngine;

[System.Serializable]
public class TubeCliffRockHandler : MonoBehaviour {
	
	public bool smackDown = false;
	public GameObject rockInstance;
	public GameObject theRock;
	
	public GameObject zyngaDevilHead;
	public GameObject zyngaDevil;
	
	int devilHitCountdown = 0;
	
	// static version of the variable	
	[System.NonSerialized]
	public static int rockMissCounter = 0;
	
	public void LayTheSmack(bool yn) {
		smackDown = yn;
		// Passing false only clears the flag; passing true also resets the miss count.
		if ( !smackDown ) return;
		
		// start bad mojo...
		rockMissCounter = 0;
	}
		
	public void MissedTheMonkey() {
		rockMissCounter++;
	}
	
	public void HitTheMonkey() {
		rockMissCounter = 0;
	}
		
	public void HitTheZyngaDevil() {
		this.zyngaDevil.SendMessage("HitTheZyngaDevil");
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if ( rockMissCounter == 3 ) {
			GameObject newRock = (GameObject) Instantiate( theRock , new Vector3(0 ,100, 0) , Quaternion.identity );
			
			rockInstance = newRock;				
			
			rockMissCounter = 0;
			
			devilHitCountdown = 30;
			// take away a life
			DevilLivesScript.numberOfLives--;
			
		}
		
		if ( rockInstance != null ) {
			rockInstance.transform.LookAt( zyngaDevilHead.transform.position );
			// Applies an impulse of 5 along the new facing on every step while the rock exists.
			rockInstance.rigidbody.AddForce(rockInstance.transform.forward * 5, ForceMode.Impulse);
		}
		
		if ( devilHitCountdown > 0 ) {
			devilHitCountdown--;
			if ( devilHitCountdown == 0 )
				this.zyngaDevil.SendMessage("HitTheZyngaDevil");
		}
		
	}
}
