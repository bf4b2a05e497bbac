/*
 * Flies a bat back and forth between marker01 and marker02 and knocks the monkey away on contact.
 * The wait counter starts at 0, so the first physics step already calls FlyBy; after that the
 * counter is reset to 90–299 steps before each call. FlyBy switches the target marker and flies
 * for 180 steps. Because a wait can be shorter than a flight, the bat may turn around mid-flight.
 * While flying, it faces the marker and closes 2.5% of the x gap per step. A hit costs 2 life
 * through camHolder, plays squeak, pushes monkeyRoot along the bat's facing and blocks further
 * hits for 30 steps.
 */
using System;
using UnityEngine;

[Serializable]
public class BigBatScript : MonoBehaviour
{
    public GameObject marker01;
    public GameObject marker02;
    public GameObject monkeyRoot;
    public GameObject camHolder;
    public AudioClip squeak;
    private GameObject currentMarker;
    private int waitCounter;
    private int flyCounter;
    private bool isFlying;
    private int hitCounter;

    public virtual void Start() => currentMarker = marker01;

    public virtual void FixedUpdate() {
        if (hitCounter>0)
            hitCounter--;
        if (waitCounter>0)
            waitCounter--;
        else{
            FlyBy();
            waitCounter = UnityEngine.Random.Range(90,300);
        }
        if (flyCounter>0)
            flyCounter--;
        else
            isFlying = false;
        if (isFlying){
            this.gameObject.transform.LookAt(currentMarker.transform.position);
            float xPosition = Mathf.Lerp(this.gameObject.transform.position.x, currentMarker.transform.position.x, 0.025f);
            Vector3 position = this.gameObject.transform.position;
            position.x = xPosition;
            this.gameObject.transform.position = position;
        }
    }

    public virtual void FlyBy() {
        flyCounter = 180;
        isFlying = true;
        if (currentMarker==marker01)
            currentMarker = marker02;
        else
            currentMarker = marker01;
    }

    public virtual void OnCollisionEnter(Collision collision) {
        if (collision.transform.tag == "Monkey" && hitCounter==0){
            camHolder.SendMessage("MinusLife",2);
            this.audio.mute = StatHolderScript.soundoff;
            this.audio.PlayOneShot(this.squeak);
            base.transform.LookAt(monkeyRoot.transform.position);
            monkeyRoot.rigidbody.AddForce(this.gameObject.transform.forward*2000);
            hitCounter = 30;
        }
    }
}
