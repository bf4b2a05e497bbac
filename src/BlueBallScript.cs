using System;
using UnityEngine;

/// <summary>
/// A bouncing ball that stays near the monkey and plays a sound when touched. It has no other
/// effect on the monkey.
/// </summary>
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
    /// Limits the boing to once per 60 physics steps.
    /// </summary>
    private int boingCounter;

    public virtual void Start() {
        monkeyRoot = GameObject.Find("PingDong/Root");
    }

    public virtual void FixedUpdate() {
        if (boingCounter>0)
            boingCounter--;
        // Unlike the armor and bomb scripts, this re-placement keeps the ball's current z.
        if (Vector3.Distance(this.transform.position,Camera.main.transform.position)>30) {
            if (C1L2R3 == 1){
                // The centre lane spreads -5 to 4 in x around the monkey.
                float num1 = UnityEngine.Random.Range(-5,5) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = num1;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                // The ball lands 8 to 24 units below the monkey.
                float num3 = monkeyRoot.transform.position.y-UnityEngine.Random.Range(8,25);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = num3;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
            }
            if (C1L2R3 == 2){
                // The left lane sits 11 to 20 units left, and its y runs from 5 above to 14 below
                // the monkey.
                float num1 = UnityEngine.Random.Range(-20,-10) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = num1;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                float num3 = monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = num3;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
            }
            if (C1L2R3 == 3){
                // The right lane sits 10 to 19 units right, with the same y spread as the left
                // lane.
                float num1 = UnityEngine.Random.Range(10,20) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = num1;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                float num3 = monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = num3;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision) {
        if (collision.transform.tag == "Monkey" && boingCounter==0){
            this.audio.mute = StatHolderScript.soundoff;
            this.audio.PlayOneShot(this.boing);
            boingCounter = 60;
        }
    }

    public virtual void OnDestroy() {}

    public virtual void Main() {}
}
