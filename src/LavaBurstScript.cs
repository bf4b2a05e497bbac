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
      float aSDF = (this.monkeyRoot.transform.position.x + ((float)(dival)));
      UnityEngine.Vector3 dfg = ((UnityEngine.Component)(this)).gameObject.transform.position;
      dfg.x = aSDF;
      ((UnityEngine.Component)(this)).gameObject.transform.position = dfg;
      UnityEngine.MonoBehaviour.print(((UnityEngine.Component)(this)).gameObject.transform.position.x);
      this.counter = 60;
    } 
  }
  
  public virtual void Main()
  {}
}
