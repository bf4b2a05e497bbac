/*
 * Keeps the camera aimed at pingDong. After 500 physics steps it sets heavy drag and starts a
 * 60-step countdown; when that reaches 1, 58 steps later, scene 4 loads.
 */
using UnityEngine;

[System.Serializable]
public class TransitionFallingCameraScript : MonoBehaviour
{
	public GameObject pingDong;
	public int fallTime = 500;
	public int loadCount;


	void Start () {
		Physics.gravity = new Vector3(0,-10,0);
	}


	void FixedUpdate () {

		gameObject.transform.LookAt(pingDong.transform.position);

		if(fallTime > -300)
			fallTime--;

		if(fallTime == 0)
		{
			gameObject.rigidbody.drag = 100;
			loadCount = 60;
		}


		print(loadCount);

		if(loadCount > 0)
			loadCount--;


		if(loadCount == 1)
			Application.LoadLevel(4);

	}
}
