/*
 * On any collision, blends in the Ouch animation over 0.2 seconds and sends HitTheZyngaDevil to
 * the zyngaDevil object.
 */
using System;
[System.Serializable]
public class HeadHitScript : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject zyngaDevil;
  public virtual void Start()
  {}
  
  public virtual void Update()
  {}
  
  public virtual void OnCollisionEnter(UnityEngine.Collision collision)
  {
    this.gameObject.animation.Blend("Ouch", 0.2F);
    this.zyngaDevil.SendMessage("HitTheZyngaDevil");
  }
}
