/*
 * Destroys its object in the first physics step where it is more than distance units from the main
 * camera, 30 unless set otherwise.
 */
using System;
[System.Serializable]
public class GoAwayWhenFar : UnityEngine.MonoBehaviour
{
  public int distance;

  public GoAwayWhenFar() => this.distance = 30;
  public virtual void Start()
  {}
  
  public virtual void FixedUpdate()
  {
    if(UnityEngine.Vector3.Distance(this.transform.position, UnityEngine.Camera.main.transform.position) > this.distance)
    {
      UnityEngine.Object.Destroy(this.gameObject);
    } 
  }
}
