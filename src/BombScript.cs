/*
 * Runs a bomb that changes form by level and throws the monkey apart on contact. Each physics step
 * it reads FallingMonkey.level. At 1 it spawns a satellite bomb, at 3 a flamingo through
 * TurnIntoFlamingo and at 4 a frog bomb, each taking this bomb's monkeyObject, C1L2R3 and current
 * mute setting; the bomb is then removed. Otherwise it is moved near monkeyRoot, in the band
 * C1L2R3 picks, once it is more than 30 units from the main camera. A touch takes 10 life, sends
 * KCountdown, shows a timed explosion, pushes five named body parts away and moves the bomb.
 */
using System;
using UnityEngine;

[Serializable]
public class BombScript : MonoBehaviour
{
    /// <summary>
    /// Receives MinusLife and KCountdown on a touch and is handed to any replacement bomb; it is
    /// not set in this code.
    /// </summary>
    public GameObject monkeyObject;
    public GameObject myExplosionObject;
    public AudioClip boomSound;
    /// <summary>
    /// Seconds before each explosion clone is destroyed.
    /// </summary>
    public float explosionLifeSpan = 0.3f;
    /// <summary>
    /// When true, each explosion clone takes the camera's rotation and is then turned a further 90°
    /// about x and 180° about y.
    /// </summary>
    public bool transformExplosion = true;

    /// <summary>
    /// Set by Start from PingDong/Root and used only by the far-from-camera placement.
    /// </summary>
    public GameObject monkeyRoot;
    public int C1L2R3;
    /// <summary>
    /// Each prefab clone must carry its matching script (SatBombScript, FlamBombScript or
    /// FrogBombScript) and an audio source, because both are used without a null check.
    /// </summary>
    public GameObject satellite;
    public GameObject flamingo;
    public GameObject frogBomb;

    public virtual void Start() => monkeyRoot = GameObject.Find("PingDong/Root");

    public virtual void FixedUpdate() {
        // The level is checked on every step, so the swap happens on the bomb's first step at
        // level 1, 3 or 4.
        if (FallingMonkey.level == 1){
            GameObject gameObject = 
                (GameObject) Instantiate(satellite, 
                    this.gameObject.transform.position, 
                    this.gameObject.transform.rotation);
            SatBombScript satBombScript = 
                (SatBombScript) gameObject.GetComponent(typeof(SatBombScript));
            satBombScript.monkeyObject = monkeyObject;
            satBombScript.C1L2R3 = C1L2R3;
            satBombScript.audio.mute = StatHolderScript.soundoff;
            // Destroy takes effect at the end of the frame, so the rest of this step still runs on
            // this bomb; disabled, it runs no further step of the frame, nor swaps again.
            Destroy(this.gameObject);
            this.enabled = false;
        }
        // This swap also disables rather than returns, so the placement check below still runs
        // once on the outgoing bomb.
        if (FallingMonkey.level == 3)
            TurnIntoFlamingo(this, flamingo, monkeyObject, C1L2R3);
        if (FallingMonkey.level == 4){
            GameObject gameObject = 
                (GameObject) Instantiate(frogBomb, 
                    this.gameObject.transform.position, 
                    this.gameObject.transform.rotation);
            FrogBombScript frogBombScript = 
                (FrogBombScript) gameObject.GetComponent(typeof(FrogBombScript));
            frogBombScript.monkeyObject = monkeyObject;
            frogBombScript.C1L2R3 = C1L2R3;
            frogBombScript.audio.mute = StatHolderScript.soundoff;
            // This variant removes the bomb at once rather than at the end of the frame, so the
            // step ends here.
            DestroyImmediate(this.gameObject);
            return;
        }
        // Band 1 uses an x offset of -10 to 9 and puts y 8 to 24 below the root. Band 2 uses -20
        // to -11 and band 3 uses 10 to 19, both with y from 5 above to 14 below. Every band pins z
        // to -30.6.
        if (Vector3.Distance(this.transform.position,Camera.main.transform.position)>30) {
            if (C1L2R3 == 1){
                float xPosition = UnityEngine.Random.Range(-10,10) + monkeyRoot.transform.position.x;
                // Each axis is written through a copy of transform.position, because the property
                // returns a struct; without the assignment back, the bomb would not move.
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = xPosition;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                float yPosition = monkeyRoot.transform.position.y-UnityEngine.Random.Range(8,25);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = yPosition;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
                float zPosition = -30.6f;
                Vector3 position2 = this.gameObject.transform.position;
                float num6;
                position2.z = num6 = zPosition;
                Vector3 local3;
                this.gameObject.transform.position = local3 = position2;
            }
            if (C1L2R3 == 2){
                float xPosition = UnityEngine.Random.Range(-20,-10) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = xPosition;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                float yPosition = monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = yPosition;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
                float zPosition = -30.6f;
                Vector3 position2 = this.gameObject.transform.position;
                float num6;
                position2.z = num6 = zPosition;
                Vector3 local3;
                this.gameObject.transform.position = local3 = position2;
            }
            if (C1L2R3 == 3){
                float xPosition = UnityEngine.Random.Range(10,20) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = xPosition;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                float yPosition = monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = yPosition;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
                float zPosition = -30.6f;
                Vector3 position2 = this.gameObject.transform.position;
                float num6;
                position2.z = num6 = zPosition;
                Vector3 local3;
                this.gameObject.transform.position = local3 = position2;
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision) {
        // There is no cooldown, so each new contact with a Monkey-tagged collider repeats the
        // damage, the pushes and the move.
        if (collision.transform.tag=="Monkey"){
            // Both messages reach whatever scripts on monkeyObject define them.
            this.monkeyObject.SendMessage("MinusLife", 10);
            this.monkeyObject.SendMessage("KCountdown");
            GameObject gameObject = (GameObject) Instantiate(this.myExplosionObject, this.transform.position, Camera.main.transform.rotation);
            if (this.transformExplosion)
                gameObject.transform.Rotate(90f, 180f, 0.0f);
            UnityEngine.Object.Destroy(gameObject, this.explosionLifeSpan);
            // Found by name across the scene. Each Find must succeed and each object must have a
            // rigidbody, or the force call fails.
            GameObject gameObject1 = GameObject.Find("Root");
            // Turning the bomb to face each part makes its forward point from the bomb to that
            // part. Each part is therefore pushed straight away with a force of 7000, and the bomb
            // ends up facing RUpperArm.
            this.transform.LookAt(gameObject1.transform.position);
            gameObject1.rigidbody.AddForce(this.gameObject.transform.forward * 7000f);
            gameObject1 = GameObject.Find("LShin");
            this.transform.LookAt(gameObject1.transform.position);
            gameObject1.rigidbody.AddForce(this.gameObject.transform.forward * 7000f);
            gameObject1 = GameObject.Find("RShin");
            this.transform.LookAt(gameObject1.transform.position);
            gameObject1.rigidbody.AddForce(this.gameObject.transform.forward * 7000f);
            gameObject1 = GameObject.Find("LUpperArm");
            this.transform.LookAt(gameObject1.transform.position);
            gameObject1.rigidbody.AddForce(this.gameObject.transform.forward * 7000f);
            gameObject1 = GameObject.Find("RUpperArm");
            this.transform.LookAt(gameObject1.transform.position);
            gameObject1.rigidbody.AddForce(this.gameObject.transform.forward * 7000f);
            // gameObject1 now holds RUpperArm, so this move is measured from that arm, not from
            // monkeyRoot. Example for band 1: with the arm at (2, 40, z), draws of -1 and 10 give
            // (1, 30, -30.6).
            if (C1L2R3 == 1){
                float xPosition = UnityEngine.Random.Range(-5,5) + gameObject1.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = xPosition;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                float yPosition = gameObject1.transform.position.y-UnityEngine.Random.Range(8,25);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = yPosition;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
                float zPosition = -30.6f;
                Vector3 position2 = this.gameObject.transform.position;
                float num6;
                position2.z = num6 = zPosition;
                Vector3 local3;
                this.gameObject.transform.position = local3 = position2;
            }
            if (C1L2R3 == 2){
                float xPosition = UnityEngine.Random.Range(-20,-10) + gameObject1.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = xPosition;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                float yPosition = gameObject1.transform.position.y - UnityEngine.Random.Range(-5, 15);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = yPosition;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
                float zPosition = -30.6f;
                Vector3 position2 = this.gameObject.transform.position;
                float num6;
                position2.z = num6 = zPosition;
                Vector3 local3;
                this.gameObject.transform.position = local3 = position2;
            }
            if (C1L2R3 == 3){
                float xPosition = UnityEngine.Random.Range(10,20) + gameObject1.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = xPosition;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                float yPosition = gameObject1.transform.position.y - UnityEngine.Random.Range(-5, 15);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = yPosition;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
                float zPosition = -30.6f;
                Vector3 position2 = this.gameObject.transform.position;
                float num6;
                position2.z = num6 = zPosition;
                Vector3 local3;
                this.gameObject.transform.position = local3 = position2;
            }
            // The shared mute flag is read again just before the boom plays.
            this.audio.mute = StatHolderScript.soundoff;
            this.audio.PlayOneShot(this.boomSound);
        }
    }

    /// <summary>
    /// The level-3 swap, also the satellite's: a flamingo in the bomb's place, handed its monkey
    /// reference, lane and the mute setting.
    /// </summary>
    public static void TurnIntoFlamingo(MonoBehaviour bomb, GameObject flamingo, GameObject monkeyObject, int C1L2R3) {
        GameObject gameObject = 
            (GameObject) Instantiate(flamingo, 
                bomb.gameObject.transform.position, 
                bomb.gameObject.transform.rotation);
        // Sets the flamingo's heading to the bomb's heading plus a whole number of degrees from
        // 130 to 209 about y.
        gameObject.transform.Rotate(0, UnityEngine.Random.Range(130, 210), 0);
        FlamBombScript flamBombScript = 
            (FlamBombScript) gameObject.GetComponent(typeof(FlamBombScript));
        flamBombScript.monkeyObject = monkeyObject;
        flamBombScript.C1L2R3 = C1L2R3;
        flamBombScript.audio.mute = StatHolderScript.soundoff;
        // Destroy removes the caller's whole object at the end of the frame, and disabling the
        // caller stops its remaining update calls until then. Since bomb may be any MonoBehaviour,
        // every caller gets the same handling.
        Destroy(bomb.gameObject);
        bomb.enabled = false;
    }

    public virtual void OnDestroy() {}
}
