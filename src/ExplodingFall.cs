/*
 * On a collision faster than 4 units per second, spawns a replacement object and a half-second
 * explosion turned from the camera's rotation, then removes itself.
 */
using UnityEngine;

public class ExplodingFall : MonoBehaviour {
	public GameObject myObject;
	public GameObject myExplosionObject;

	public void OnCollisionEnter(Collision collision) {
		if (collision.relativeVelocity.magnitude > 4) {
			GameObject boom = (GameObject)Instantiate(myObject, transform.position, transform.rotation);
			GameObject newBoom = (GameObject)Instantiate(myExplosionObject, transform.position, Camera.main.transform.rotation);

			newBoom.transform.Rotate(90, 180, 0);
			Destroy(newBoom, 0.5f);
			Destroy(this.gameObject);
		}
	}
}
