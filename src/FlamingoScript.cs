/*
 * Plays the default animation on start, then requests Flap every physics tick.
 */
using UnityEngine;

[System.Serializable]
public class FlamingoScript : MonoBehaviour
{
    public virtual void Start (){
        animation.Play();
    }

    public virtual void FixedUpdate () {
        gameObject.animation.Play("Flap");
    }
}
