/*
 * Turns a spawned flyer toward the main camera, shrinks it to a fifth of its size and replays Fly.
 * Each physics step it moves along its own forward axis, 0.1 units while farther than 1 unit from
 * the camera and 0.01 when closer.
 */
using UnityEngine;

[System.Serializable]
public class PingFlyScript : MonoBehaviour
{
	public virtual void Start()
	{
		gameObject.transform.LookAt(Camera.main.transform.position);
		gameObject.transform.Rotate(-2,-5,0);
		gameObject.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
	
	public virtual void FixedUpdate()
	{
		if( Vector3.Distance(gameObject.transform.position, Camera.main.transform.position) > 1)
			gameObject.transform.Translate(0,0,0.1f);
		else
			gameObject.transform.Translate(0,0,0.01f);

		gameObject.animation.Play("Fly");
	}
}
