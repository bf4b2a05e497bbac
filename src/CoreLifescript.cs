/*
 * Removes its own object the first time it collides with something tagged "Monkey".
 */
using UnityEngine;

[System.Serializable]
public class CoreLifescript : MonoBehaviour
{
    public GameObject firstAidEffect;

    public virtual void Start() {

    }

    public virtual void FixedUpdate() {

    }

    public virtual void OnCollisionEnter(Collision collision){
        if(collision.transform.tag == "Monkey") {
            Destroy(gameObject);
        }
    }
}
