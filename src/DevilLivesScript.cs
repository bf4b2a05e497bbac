/*
 * Tracks the devil's lives through the static numberOfLives, which other code lowers. Each drop
 * shows the life markers for 120 fixed steps and removes one with a poof halfway through. After
 * the last is gone, it sends DeathSequence to the devil.
 */
using UnityEngine;

public class DevilLivesScript : MonoBehaviour {

	public GameObject life01;
	public GameObject life02;
	public GameObject life03;
	public GameObject boomPoof;
	public GameObject theDevil;
	public AudioClip bing;
	
	private int currentLives = 3;
	private int lifeDisplayCounter;
	private bool killOne;
	static public int numberOfLives = 3;
	
	public virtual void Start () {			
		numberOfLives = 3;
	}
	
	// Shows the devil's lives, removes one when it is lost and starts the death sequence when none are left
	public virtual void FixedUpdate () {
	
		if(lifeDisplayCounter >0){
			lifeDisplayCounter -=1;
			// Destroyed markers compare equal to null in Unity, hence these checks.
			if(life01 != null)
				life01.renderer.enabled = true;
			if(life02 != null)
				life02.renderer.enabled = true;
			if(life03 != null)
				life03.renderer.enabled = true;
		}else{
			if(life01 != null)
				life01.renderer.enabled = false;
			if(life02 != null)
				life02.renderer.enabled = false;
			if(life03 != null)
				life03.renderer.enabled = false;
		}
		
		if(currentLives >numberOfLives){
			lifeDisplayCounter = 120;
			killOne = true;
			currentLives = numberOfLives;
			}
		
		// The counter is lowered before this check, so this runs 60 steps after the drop was
		// noticed.
		if(killOne ==true && lifeDisplayCounter ==60){
			audio.PlayOneShot(bing);
			// The lives left pick the marker: 2 removes life01, 1 removes life02, 0 removes
			// life03.
			if(currentLives == 2){
				GameObject clone = (GameObject)Instantiate(boomPoof, life01.transform.position, life01.transform.rotation);
				Destroy(life01);
				Destroy(clone, 1);
				}
			if(currentLives == 1){
				GameObject clone = (GameObject)Instantiate(boomPoof, life02.transform.position, life02.transform.rotation);
				Destroy(life02);
				Destroy(clone,1);
			}
			if(currentLives == 0){
				GameObject clone = (GameObject)Instantiate(boomPoof, life03.transform.position, life03.transform.rotation);
				Destroy(life03);
				Destroy(clone, 1);
			}
		}
		if(currentLives ==0 && lifeDisplayCounter ==0){
			theDevil.SendMessage("DeathSequence");
			// This large value keeps DeathSequence from being sent again on the following steps.
			lifeDisplayCounter = 5000;
		}
	}
}
