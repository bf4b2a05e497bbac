/*
 * Keeps this object on the monkey's position each fixed step. It spawns a fire ball particle two
 * units along z at Start, and again after 75 steps, when it destroys itself.
 */
using UnityEngine;

public class DevilScript : MonoBehaviour {

	public GameObject fireBallParticle;
	public GameObject monkeyObject;
	
	private int countDown;
	
	// Use this for initialization
	public DevilScript(){
		countDown=75;
	}
	
	public virtual void Start () {
		GameObject clone = (GameObject)Instantiate(fireBallParticle, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z+2), gameObject.transform.rotation);
	}
	
	// Follows the monkey, then spawns another particle and removes itself
	public virtual void FixedUpdate () {
		gameObject.transform.position = monkeyObject.transform.position;
		// countDown starts at 75 in the constructor, so it reaches 0 on the 75th step.
		countDown -=1;
		if(countDown ==0){
		GameObject clone = (GameObject)Instantiate(fireBallParticle, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z+2), gameObject.transform.rotation);
		Destroy(gameObject);
		}
	}
}
