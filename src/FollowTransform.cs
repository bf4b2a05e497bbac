/*
 * Copies the target's world position onto this object every frame, and its forward direction too
 * when faceForward is set; Boundary just holds a serializable min and max Vector2 pair.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward = false;

    private Transform thisTransform;

	// Use this for initialization
	void Start ()
	{
        thisTransform = transform;
	}

    void Update() {
        thisTransform.position = targetTransform.position;
        if (faceForward)
            thisTransform.forward = targetTransform.forward;
    }
}

[System.Serializable]
public class Boundary
{
    public Vector2 min = Vector2.zero;
    public Vector2 max = Vector2.zero;

}
