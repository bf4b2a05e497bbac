using System;
[System.Serializable]
public class LerpToTarget : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject target;
  
  public float lerpingProwess;

  public LerpToTarget() => this.lerpingProwess = 0.1F;
  public virtual void Start()
  {}
  
  public virtual void FixedUpdate()
  {
    float ghjk = UnityEngine.Mathf.Lerp(((UnityEngine.Component)(this)).gameObject.transform.position.x, this.target.transform.position.x, this.lerpingProwess);
    UnityEngine.Vector3 dfghj = ((UnityEngine.Component)(this)).gameObject.transform.position;
    dfghj.x = ghjk;
    ((UnityEngine.Component)(this)).gameObject.transform.position = dfghj;
    float trewq = UnityEngine.Mathf.Lerp(((UnityEngine.Component)(this)).gameObject.transform.position.y, this.target.transform.position.y, this.lerpingProwess);
    UnityEngine.Vector3 fghj = ((UnityEngine.Component)(this)).gameObject.transform.position;
    fghj.y = trewq;
    ((UnityEngine.Component)(this)).gameObject.transform.position = fghj;
    float yuio = UnityEngine.Mathf.Lerp(((UnityEngine.Component)(this)).gameObject.transform.position.z, this.target.transform.position.z, this.lerpingProwess);
    UnityEngine.Vector3 vbn = ((UnityEngine.Component)(this)).gameObject.transform.position;
    vbn.z = yuio;
    ((UnityEngine.Component)(this)).gameObject.transform.position = vbn;
  }
  
  public virtual void Main()
  {}
}
