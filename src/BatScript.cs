/*
 * Replays the BatFlap animation on its object every physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class BatScript : MonoBehaviour
{
   public virtual void Start() {}

   public virtual void FixedUpdate() => this.gameObject.animation.Play("BatFlap");
}
