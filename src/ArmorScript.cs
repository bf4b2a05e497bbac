/*
 * Keeps an armor pickup coming back near the object tagged Monkey. Whenever it is more than 30
 * units from the main camera, or the monkey touches it, it is moved to a new random spot around
 * monkeyRoot instead of being destroyed. The value 1, 2 or 3 in C1L2R3 picks the band the spot is
 * drawn from, and any other value leaves the pickup where it is. A touch also sends AddArmor with
 * 5, leaves a particle burst that lasts half a second and plays the trumpet clip. Both paths read
 * monkeyRoot, which Start looks up by the path PingDong/Root; if that lookup finds nothing, both
 * fail on the null reference.
 */
using System;
using UnityEngine;

[Serializable]
public class ArmorScript : MonoBehaviour
{
    /// <summary>
    /// Not set in this code. The touch path sends AddArmor to it, so it must be assigned before the
    /// monkey first touches the pickup.
    /// </summary>
    public GameObject monkeyObject;
    /// <summary>
    /// Prefab cloned at the pickup's position and rotation on each touch; each clone is destroyed
    /// 0.5 s later.
    /// </summary>
    public GameObject particleObject;
    /// <summary>
    /// Played once per touch, muted or not according to StatHolderScript.soundoff at that moment.
    /// </summary>
    public AudioClip trumpet;

    /// <summary>
    /// Start overwrites this from the scene path PingDong/Root, so a value set in the Inspector
    /// does not last. Every placement is measured from this object's position.
    /// </summary>
    public GameObject monkeyRoot;
    /// <summary>
    /// Selects the placement band: 1, 2 or 3. Any other value skips placement entirely, both here
    /// and on a touch.
    /// </summary>
    public int C1L2R3;

    public virtual void Start() => monkeyRoot = GameObject.Find("PingDong/Root");

    public virtual void FixedUpdate() {
        // Distance is measured from the main camera, not from the monkey, and is checked again
        // every physics step. A pickup left behind is therefore moved as soon as it is more than
        // 30 units away.
        if (Vector3.Distance(this.transform.position,Camera.main.transform.position)>30) {
            if (C1L2R3 == 1){
                // Unity's integer Random.Range excludes its upper bound, so this offset is a whole
                // number from -10 to 9. Example: with the root at (4, 100, z), draws of 3 and 12
                // place the pickup at (7, 88, -30.6).
                float xPosition = UnityEngine.Random.Range(-10,10) + monkeyRoot.transform.position.x;
                // transform.position returns a copy of the struct, so one axis is changed on the
                // copy and the copy is assigned back. This read-modify-write repeats for y and z,
                // and skipping the assignment would leave the pickup unmoved.
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = xPosition;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                // Always below the root, by 8 to 24 units.
                float yPosition = monkeyRoot.transform.position.y-UnityEngine.Random.Range(8,25);
                Vector3 position1 = this.gameObject.transform.position;
                float num4;
                position1.y = num4 = yPosition;
                Vector3 local2;
                this.gameObject.transform.position = local2 = position1;
                // Every band pins z to -30.6.
                float zPosition = -30.6f;
                Vector3 position2 = this.gameObject.transform.position;
                float num6;
                position2.z = num6 = zPosition;
                Vector3 local3;
                this.gameObject.transform.position = local3 = position2;
            }
            if (C1L2R3 == 2){
                // Band 2 lies 11 to 20 units to the root's negative x side.
                float xPosition = UnityEngine.Random.Range(-20,-10) + monkeyRoot.transform.position.x;
                Vector3 position = this.gameObject.transform.position;
                float num2;
                position.x = num2 = xPosition;
                Vector3 local1;
                this.gameObject.transform.position = local1 = position;
                // Subtracting a draw from -5 to 14 puts the pickup anywhere from 5 above to 14
                // below the root.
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
                // Band 3 mirrors band 2 on the positive x side, 10 to 19 units out.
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
        // Anything not tagged Monkey is ignored. There is no cooldown, so each new contact grants
        // armor again.
        if (collision.transform.tag == "Monkey"){
            // SendMessage calls AddArmor(5) on every script of monkeyObject that defines it.
            this.monkeyObject.SendMessage("AddArmor",5);
            GameObject gameObject = (GameObject) Instantiate(this.particleObject, this.transform.position, this.transform.rotation);
            // Only the clone is timed for removal; the pickup itself stays in play.
            UnityEngine.Object.Destroy(gameObject, 0.5f);
            if (C1L2R3 == 1){
                // On a touch, band 1 narrows x to an offset from -5 to 4. Bands 2 and 3 match the
                // ones used in FixedUpdate.
                float xPosition = UnityEngine.Random.Range(-5,5) + monkeyRoot.transform.position.x;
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
            // Mute is refreshed from the shared setting just before playing, so a change to
            // soundoff applies from the next touch.
            this.audio.mute = StatHolderScript.soundoff;
            this.audio.PlayOneShot(this.trumpet);
        }
    }

    public virtual void OnDestroy() {}
}
