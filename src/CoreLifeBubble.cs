using UnityEngine;

[System.Serializable]
public class CoreLifeBubble : MonoBehaviour
{
    public AudioClip eatSound;
    public GameObject firstAid;

    Vector3 objPos;
    Quaternion objRot;

    int bounce;
    bool isItUp = true;

    public virtual void Start() {
        bounce = 100;
    }

    /// <summary>
    /// The bubble flips direction every 101 steps and moves 0.05 per step, about 5 units each way.
    /// </summary>
    public virtual void FixedUpdate() {
        if(bounce > 0) bounce--;
        else {
            isItUp = !isItUp;
            bounce = 100;
        }

        if(isItUp)  gameObject.transform.Translate(0, 0.05f, 0);
        else        gameObject.transform.Translate(0, -0.05f, 0);
    }

    public virtual void OnCollisionEnter(Collision collision){
        if(collision.transform.tag == "Monkey") {
            GameObject newFirstAid = Instantiate(firstAid, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            Destroy(newFirstAid, 2);

            Destroy(gameObject);

            // Destruction is deferred until the frame ends, and the sound plays at this point on a
            // source of its own, which outlives the bubble.
            audio.mute = StatHolderScript.soundoff;
            if(!audio.mute) AudioSource.PlayClipAtPoint(eatSound, gameObject.transform.position);
        }
    }
}
