/*
 * Moves its object to a random x from 6 left to 5 right of monkeyRoot every 61 physics steps,
 * keeping y and z.
 */
using System;
[System.Serializable]
public class LavaBurstScript : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject monkeyRoot;

  private int counter;
  public virtual void Start()
  {}
  
  public virtual void FixedUpdate()
  {
    // counter starts at 0, so the first step repositions at once; after that, 60 steps count down
    // before the next move.
    if(this.counter > 0)
    {
      this.counter--;
    }
    else
    {
      double dival = UnityEngine.Random.Range(-6, 6);
      if(!(dival >= -6))
      {
        dival = -6;
      } 
      if(!(dival <= 6))
      {
        dival = 6;
      } 
      float xPosition = this.monkeyRoot.transform.position.x + (float)dival;
      UnityEngine.Vector3 position = this.gameObject.transform.position;
      position.x = xPosition;
      this.gameObject.transform.position = position;
      UnityEngine.MonoBehaviour.print(this.gameObject.transform.position.x);
      this.counter = 60;
    } 
  }
}
