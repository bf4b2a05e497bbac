/*
 * Destroys its own object on its first collision with anything tagged "Monkey"; the other
 * callbacks do nothing.
 */
using UnityEngine;

[System.Serializable]
public class CoreBananaScript : MonoBehaviour {

	public GameObject firstAidEffect;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	public virtual void FixedUpdate () {
		
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		if(collision.transform.tag == "Monkey")
		{
			Destroy (this.gameObject);
		}
	}
}
