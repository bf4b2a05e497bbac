/*
 * Each physics step moves its object a fixed fraction of the remaining gap toward target on every
 * axis, giving a follow that slows as it closes in.
 */
using System;
[System.Serializable]
public class LerpToTarget : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject target;
  
  /// <summary>
  /// Fraction of the gap closed per step; Mathf.Lerp clamps it to 0..1. At 0.1 a 10-unit gap
  /// becomes 9, then 8.1, shrinking by a tenth each step.
  /// </summary>
  public float lerpingProwess;

  public LerpToTarget() => this.lerpingProwess = 0.1F;
  public virtual void Start()
  {}
  
  public virtual void FixedUpdate()
  {
    // Each axis reads only its own coordinate, so updating them one after another gives the same
    // result as one combined move.
    float xPosition = UnityEngine.Mathf.Lerp(this.gameObject.transform.position.x, this.target.transform.position.x, this.lerpingProwess);
    UnityEngine.Vector3 withNewX = this.gameObject.transform.position;
    withNewX.x = xPosition;
    this.gameObject.transform.position = withNewX;
    float yPosition = UnityEngine.Mathf.Lerp(this.gameObject.transform.position.y, this.target.transform.position.y, this.lerpingProwess);
    UnityEngine.Vector3 withNewY = this.gameObject.transform.position;
    withNewY.y = yPosition;
    this.gameObject.transform.position = withNewY;
    float zPosition = UnityEngine.Mathf.Lerp(this.gameObject.transform.position.z, this.target.transform.position.z, this.lerpingProwess);
    UnityEngine.Vector3 withNewZ = this.gameObject.transform.position;
    withNewZ.z = zPosition;
    this.gameObject.transform.position = withNewZ;
  }
}
