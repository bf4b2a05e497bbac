using UnityEngine;

public class TailFireScript : MonoBehaviour {
	
	public GameObject skullHeadThingy;
	// Use this for initialization
	public void Start () {
	skullHeadThingy=GameObject.Find("BackGuide/CoreSnake");
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		// Follows only the snake's height; x and z stay as they are.
		transform.position = new Vector3(transform.position.x, skullHeadThingy.transform.position.y, transform.position.z);
	
	}
}
