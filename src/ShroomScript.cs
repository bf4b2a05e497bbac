/*
 * Shrinks the object each physics step while pinning it 2 units behind the monkey object on z, and
 * destroys it once its frame countdown runs out.
 */
using UnityEngine;

public class ShroomScript : MonoBehaviour {
	
	public GameObject monkeyObject;
	public float growRate;
	
	private int countDown;
	
	// Use this for initialization
	public ShroomScript () {
		growRate=.8f;
		countDown=60;
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		// Each axis is multiplied by growRate in turn, so at 0.8 the scale after n steps is 0.8^n
		// of the start; after 10 steps it is about 0.11.
		gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x*growRate,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
		gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x,gameObject.transform.localScale.y*growRate,gameObject.transform.localScale.z);
		gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x,gameObject.transform.localScale.y,gameObject.transform.localScale.z*growRate);
		
		gameObject.transform.position=(new Vector3(monkeyObject.transform.position.x,monkeyObject.transform.position.y,monkeyObject.transform.position.z-2));
		
		// Starting at 60, the countdown first goes below zero on the 61st step, and the object is
		// destroyed then.
		countDown--;
		if (countDown<0)
			Destroy(gameObject);
	
	}
}
