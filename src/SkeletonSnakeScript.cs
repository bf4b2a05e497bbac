/*
 * Plays the idle animation at five times speed and runs a 90-step swoop cycle: for 44 steps it
 * eases toward swoopTarget, then for 45 it moves backward and up. When the timer reaches 0 it
 * turns away from pingDong and the cycle restarts; the first cycle begins without that turn.
 */
using UnityEngine;

public class SkeletonSnakeScript : MonoBehaviour {
	
	public GameObject pingDong;
	public GameObject swoopTarget;
	private int swoopTimer;
	// Use this for initialization
	
	public void Start () {
		gameObject.animation["idle"].speed=5.0f;
		swoopTimer=90;
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		
		gameObject.animation.Play("idle");
		if (swoopTimer==0) 
		{
			// LookAt followed by a 180-degree yaw leaves the object's back toward pingDong, so the
			// backward move in the second half of the cycle heads toward it.
			gameObject.transform.LookAt(pingDong.transform.position);
			gameObject.transform.Rotate(0,180,0);
			swoopTimer=90;
		}	
		
		
		if (swoopTimer>0)
			{
				swoopTimer--;
				
				if (swoopTimer>45) {
					
					// Each axis closes 10% of the remaining gap to swoopTarget per step, so after
					// the 44 steps where the timer stays above 45, about 1% of the gap is left.
					gameObject.transform.localPosition = new Vector3(Mathf.Lerp(gameObject.transform.position.x,swoopTarget.transform.position.x, .1f),gameObject.transform.localPosition.y,gameObject.transform.localPosition.z);
					gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,Mathf.Lerp(gameObject.transform.position.y,swoopTarget.transform.position.y, .1f),gameObject.transform.localPosition.z);
					gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,Mathf.Lerp(gameObject.transform.position.z,swoopTarget.transform.position.z, .1f));
					
				}
				
				if (swoopTimer<=45)
					{
					// The first Translate moves 0.45 along the negated forward in world space, and
					// the second moves 0.45 along the object's own up axis.
					gameObject.transform.Translate(gameObject.transform.forward*-.45f, Space.World);
					gameObject.transform.Translate(Vector3.up*.45f);
					}
				print(swoopTimer);
			}
		
	}
}
