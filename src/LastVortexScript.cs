/*
 * Loads scene index 3 when a collider tagged Monkey hits this object; other collisions are
 * ignored.
 */
using System;
[System.Serializable]
public class LastVortexScript : UnityEngine.MonoBehaviour
{
  public virtual void OnCollisionEnter(UnityEngine.Collision collision)
  {
    if(collision.transform.tag == "Monkey")
    {
      UnityEngine.Application.LoadLevel(3);
    } 
  }
  
  public virtual void Start()
  {}
  
  public virtual void Update()
  {}
}
