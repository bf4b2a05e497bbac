using UnityEngine;

[System.Serializable]
public class CoreFireballScript : MonoBehaviour
{
    public AudioClip boomSound;
    public GameObject xplode;

    int bounce = 50;
    bool isItUp = true;

    /// <summary>
    /// On hitting the player the fireball spawns its explosion and destroys itself. The sound plays
    /// at its point on a source of its own, as this object's source goes at the end of the frame.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision){
        if(collision.transform.tag == "Monkey") {
            GameObject newXplode = Instantiate(xplode, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            Destroy(newXplode, 3);

            Destroy(gameObject);

            audio.mute = StatHolderScript.soundoff;
            if(!audio.mute) AudioSource.PlayClipAtPoint(boomSound, gameObject.transform.position);

            Handheld.Vibrate();
        }
    }

    public virtual void Start() {

    }

    /// <summary>
    /// The fireball flips direction every 51 steps and moves 0.1 per step, so it bobs about 5
    /// units.
    /// </summary>
    public virtual void FixedUpdate() {
        if(bounce > 0) bounce--;
        else {
            isItUp = !isItUp;
            bounce = 50;
        }

        if(isItUp)  gameObject.transform.Translate(0, 0.1f, 0);
        else        gameObject.transform.Translate(0, -0.1f, 0);
    }
}
