/*
 * Moves a ball back near monkeyRoot once it is more than 30 units from the main camera, and plays
 * a boing when the monkey touches it. C1L2R3 values 1, 2 and 3 pick the x and y offset bands, and
 * other values skip placement; z is left unchanged. The sound is rate-limited by a counter that
 * FixedUpdate lowers by one each physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class BlueBallScript : MonoBehaviour
{
    public GameObject monkeyObject;
    public GameObject satObject;
    public GameObject ufoObject;
    public GameObject eaterObject;
    public GameObject spikeObject;
    public GameObject bombObject;
    public GameObject armorObject;
    public GameObject healthObject;
    public GameObject coinObject;
    public GameObject fireObject;
    public GameObject tikiObject;
    public GameObject broObject;
    public GameObject fObject;
    public GameObject frogObject;
    public GameObject snakeObject;
    public AudioClip boing;
    public GameObject monkeyRoot;
    public int C1L2R3;
    private int specialChance;
    /// <summary>
    /// Set to 60 on each boing, so the sound repeats at most once per 60 steps. Contacts during the
    /// wait are ignored.
    /// </summary>
    private int boingCounter;

    public virtual void Start() {
        monkeyRoot = GameObject.Find("PingDong/Root");
    }

    public virtual void FixedUpdate() {
        if (boingCounter>0)
            boingCounter--;
        if (Vector3.Distance(this.transform.position,Camera.main.transform.position)>30) {
            if (C1L2R3 == 1){
                // The x offset runs from -5 to 4 and y from 8 to 24 below the root, because
                // integer Random.Range excludes its upper bound.
                float xPosition = UnityEngine.Random.Range(-5,5) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                position.x = xPosition;
                this.gameObject.transform.position = position;
                float yPosition = monkeyRoot.transform.position.y-UnityEngine.Random.Range(8,25);
                // Read again after the x assignment so the y change keeps the new x.
                position = this.gameObject.transform.position;
                position.y = yPosition;
                this.gameObject.transform.position = position;
            }
            if (C1L2R3 == 2){
                float xPosition = UnityEngine.Random.Range(-20,-10) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                position.x = xPosition;
                this.gameObject.transform.position = position;
                float yPosition = monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
                position = this.gameObject.transform.position;
                position.y = yPosition;
                this.gameObject.transform.position = position;
            }
            if (C1L2R3 == 3){
                float xPosition = UnityEngine.Random.Range(10,20) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                position.x = xPosition;
                this.gameObject.transform.position = position;
                float yPosition = monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
                position = this.gameObject.transform.position;
                position.y = yPosition;
                this.gameObject.transform.position = position;
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision) {
        if (collision.transform.tag == "Monkey" && boingCounter==0){
            // Refreshed before each play from the shared mute flag.
            this.audio.mute = StatHolderScript.soundoff;
            this.audio.PlayOneShot(this.boing);
            boingCounter = 60;
        }
    }

    public virtual void OnDestroy() {}
}
