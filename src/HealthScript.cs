/*
 * Runs a health pickup that is reused rather than destroyed. When it is more than 30 units from
 * the main camera, or a Monkey-tagged collider touches it, it moves to a random spot relative to
 * PingDong/Root in the band chosen by C1L2R3. A touch also sends AddHealth to monkeyObject, spawns
 * a short-lived particle effect and plays the chomp clip. Unlike GeoBroScript it leaves z
 * unchanged.
 */
using System;
[System.Serializable]
public class HealthScript : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// Must be set in the Inspector, because Start looks up only monkeyRoot.
  /// </summary>
  public UnityEngine.GameObject monkeyObject;
  
  public UnityEngine.GameObject particleObject;
  
  public UnityEngine.AudioClip chomp;
  
  public int C1L2R3;
  
  public UnityEngine.GameObject monkeyRoot;

  /// <summary>
  /// Every reposition reads this root's position, so PingDong/Root must exist before FixedUpdate
  /// runs.
  /// </summary>
  public virtual void Start() => this.monkeyRoot = UnityEngine.GameObject.Find("PingDong/Root");
  public virtual void FixedUpdate()
  {
    if(UnityEngine.Vector3.Distance(this.transform.position, UnityEngine.Camera.main.transform.position) > 30)
    {
      // Band 1: x from root.x-5 to root.x+4, since the integer maximum is excluded, and y 8 to 24
      // below the root; e.g. a root at x=2, y=-50 gives x in -3..6 and y in -74..-58.
      if(this.C1L2R3 == 1)
      {
        float xPosition = UnityEngine.Random.Range(-5, 5) + this.monkeyRoot.transform.position.x;
        UnityEngine.Vector3 withNewX = this.gameObject.transform.position;
        withNewX.x = xPosition;
        this.gameObject.transform.position = withNewX;
        float yPosition = this.monkeyRoot.transform.position.y - UnityEngine.Random.Range(8, 25);
        UnityEngine.Vector3 withNewY = this.gameObject.transform.position;
        withNewY.y = yPosition;
        this.gameObject.transform.position = withNewY;
      } 
      // Bands 2 and 3: x 11 to 20 units left or 10 to 19 right of the root, and y from 5 above to
      // 14 below it; values other than 1 to 3 never move the pickup.
      if(this.C1L2R3 == 2)
      {
        float xPosition = UnityEngine.Random.Range(-20, -10) + this.monkeyRoot.transform.position.x;
        UnityEngine.Vector3 withNewX = this.gameObject.transform.position;
        withNewX.x = xPosition;
        this.gameObject.transform.position = withNewX;
        float yPosition = this.monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
        UnityEngine.Vector3 withNewY = this.gameObject.transform.position;
        withNewY.y = yPosition;
        this.gameObject.transform.position = withNewY;
      } 
      if(this.C1L2R3 == 3)
      {
        float xPosition = UnityEngine.Random.Range(10, 20) + this.monkeyRoot.transform.position.x;
        UnityEngine.Vector3 withNewX = this.gameObject.transform.position;
        withNewX.x = xPosition;
        this.gameObject.transform.position = withNewX;
        float yPosition = this.monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
        UnityEngine.Vector3 withNewY = this.gameObject.transform.position;
        withNewY.y = yPosition;
        this.gameObject.transform.position = withNewY;
      } 
    } 
  }
  
  public virtual void OnCollisionEnter(UnityEngine.Collision collision)
  {
    if(collision.transform.tag == "Monkey")
    {
      this.monkeyObject.SendMessage("AddHealth");
      UnityEngine.GameObject particlePrefab = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.particleObject, this.transform.position, this.transform.rotation);
      // The effect copy is destroyed after half a second, and the pickup is then moved within the
      // same band so it can be collected again.
      UnityEngine.Object.Destroy(particlePrefab, 0.5F);
      if(this.C1L2R3 == 1)
      {
        float xPosition = UnityEngine.Random.Range(-5, 5) + this.monkeyRoot.transform.position.x;
        UnityEngine.Vector3 withNewX = this.gameObject.transform.position;
        withNewX.x = xPosition;
        this.gameObject.transform.position = withNewX;
        float yPosition = this.monkeyRoot.transform.position.y - UnityEngine.Random.Range(8, 25);
        UnityEngine.Vector3 withNewY = this.gameObject.transform.position;
        withNewY.y = yPosition;
        this.gameObject.transform.position = withNewY;
      } 
      if(this.C1L2R3 == 2)
      {
        float xPosition = UnityEngine.Random.Range(-20, -10) + this.monkeyRoot.transform.position.x;
        UnityEngine.Vector3 withNewX = this.gameObject.transform.position;
        withNewX.x = xPosition;
        this.gameObject.transform.position = withNewX;
        float yPosition = this.monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
        UnityEngine.Vector3 withNewY = this.gameObject.transform.position;
        withNewY.y = yPosition;
        this.gameObject.transform.position = withNewY;
      } 
      if(this.C1L2R3 == 3)
      {
        float xPosition = UnityEngine.Random.Range(10, 20) + this.monkeyRoot.transform.position.x;
        UnityEngine.Vector3 withNewX = this.gameObject.transform.position;
        withNewX.x = xPosition;
        this.gameObject.transform.position = withNewX;
        float yPosition = this.monkeyRoot.transform.position.y - UnityEngine.Random.Range(-5, 15);
        UnityEngine.Vector3 withNewY = this.gameObject.transform.position;
        withNewY.y = yPosition;
        this.gameObject.transform.position = withNewY;
      } 
      // Mute is read from StatHolderScript.soundoff before each play, so a sound setting changed
      // mid-run applies.
      this.audio.mute = StatHolderScript.soundoff;
      this.audio.PlayOneShot(this.chomp);
    } 
  }
  
  public virtual void OnDestroy()
  {}
}
