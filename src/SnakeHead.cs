/*
 * Moves the head forward each physics step and snaps it onto target when it is more than 70 units
 * away. Every 11 steps it leaves a tail particle. Leaving CoreSphere or touching SnakeContainer
 * turns it by a random 130 to 229 degrees.
 */
using UnityEngine;

public class SnakeHead : MonoBehaviour {
	
	public GameObject target;
	public GameObject tailParticle;
	private int counter;

	// Use this for initialization
	public SnakeHead () {
		counter=10;
		
	}
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		
		gameObject.transform.Translate(gameObject.transform.forward*.2f);
		if (Vector3.Distance(transform.position,target.transform.position) > 70)
			gameObject.transform.position=target.transform.position;
		//if u jammed, teleport;
		
		if (counter>0)
			counter--;
		else {
			
			// The particle copies the head's position and rotation and is destroyed after one
			// second.
			GameObject tailjunk= (GameObject)Instantiate(tailParticle,gameObject.transform.position,gameObject.transform.rotation);
			Destroy(tailjunk,1);
			counter=10;
		}
	}
	
	public void OnCollisionExit(Collision collision) {
			// The int overload of Random.Range excludes 230, so the turn is between 130 and 229
			// degrees, roughly reversing the heading.
			if(collision.transform.tag == "CoreSphere")
				gameObject.transform.Rotate(new Vector3(0,Random.Range(130,230),0));
		
	}
	
	public void OnCollisionEnter(Collision collision) {
			if(collision.transform.tag == "SnakeContainer")
				gameObject.transform.Rotate(new Vector3(0,Random.Range(130,230),0));
		
	}
}
