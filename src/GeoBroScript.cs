/*
 * Drives an obstacle that keeps reappearing near the falling character. Once it is farther than 30
 * units from the main camera, it jumps to a random spot relative to PingDong/Root, in one of three
 * placement bands chosen by C1L2R3. Touching a Monkey-tagged collider sends MinusLife with 5 to
 * the CameraHolder object and plays the clip. When FallingMonkey.level is 5, it replaces itself
 * with a snake prefab that carries the same settings.
 */
using System;
[System.Serializable]
public class GeoBroScript : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject monkeyObject;
  
  public UnityEngine.AudioClip bro;
  
  public int C1L2R3;
  
  public UnityEngine.GameObject monkeyRoot;
  
  public UnityEngine.GameObject snakeObject;
  public virtual void Start()
  {
    this.monkeyRoot = UnityEngine.GameObject.Find("PingDong/Root");
    this.audio.clip = this.bro;
    // This overwrites any Inspector value, so MinusLife always goes to the object named
    // CameraHolder.
    this.monkeyObject = UnityEngine.GameObject.Find("CameraHolder");
  }
  
  public virtual void FixedUpdate()
  {
    if(FallingMonkey.level == 5)
    {
      // The snake gets the camera holder, the band value and the sound setting, so it keeps
      // spawning in the same band.
      UnityEngine.GameObject snakePrefab = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.snakeObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
      NewSnakeScript snakeScript = ((NewSnakeScript)(snakePrefab.GetComponent(typeof(NewSnakeScript))));
      snakeScript.camHolder = this.monkeyObject;
      snakeScript.C1L2R3 = this.C1L2R3;
      snakeScript.audio.mute = StatHolderScript.soundoff;
      // Destroy takes effect at the end of the frame, so the distance check below still runs on
      // this call; disabling stops further FixedUpdate calls.
      UnityEngine.Object.Destroy(this.gameObject);
      this.enabled = false;
    } 
    if(UnityEngine.Vector3.Distance(this.transform.position, UnityEngine.Camera.main.transform.position) > 30)
    {
      // Integer Random.Range excludes its maximum, so band 1 puts x at root.x-5 to root.x+4 and y
      // 8 to 24 below the root; e.g. a root at y=-100 gives y from -124 to -108.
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
        // Depth is pinned at -30.6 on every respawn, whatever the band.
        float zPosition = -30.6F;
        UnityEngine.Vector3 withNewZ = this.gameObject.transform.position;
        withNewZ.z = zPosition;
        this.gameObject.transform.position = withNewZ;
      } 
      // Bands 2 and 3 place x 11 to 20 units left or 10 to 19 right of the root, and y from 5
      // above to 14 below it; any other C1L2R3 value leaves the object where it is.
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
        float zPosition = -30.6F;
        UnityEngine.Vector3 withNewZ = this.gameObject.transform.position;
        withNewZ.z = zPosition;
        this.gameObject.transform.position = withNewZ;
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
        float zPosition = -30.6F;
        UnityEngine.Vector3 withNewZ = this.gameObject.transform.position;
        withNewZ.z = zPosition;
        this.gameObject.transform.position = withNewZ;
      } 
    } 
  }
  
  public virtual void OnCollisionEnter(UnityEngine.Collision collision)
  {
    if(collision.transform.tag == "Monkey")
    {
      this.monkeyObject.SendMessage("MinusLife", 5);
      this.audio.mute = StatHolderScript.soundoff;
      this.audio.PlayOneShot(this.bro);
    } 
  }
  
  public virtual void OnDestroy()
  {}
}
