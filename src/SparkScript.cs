using UnityEngine;

public class SparkScript : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		// Turns 10 degrees about y each frame, so the speed follows frame rate.
		transform.Rotate(0,10,0);
	}
}
