/*
 * Scrolls the material's texture horizontally back and forth, reversing whenever the offset passes
 * ±0.5.
 */
using UnityEngine;

[System.Serializable]
public class CorePanScript : MonoBehaviour
{
    float offset;
    float increment = 0.001f;

    public virtual void Start() {
        // Start overrides the field's initial value, so the scroll speed is 0.0005 per step.
        increment = 0.0005f;
    }

    public virtual void FixedUpdate() {
        offset += increment;
        if(offset > 0.5f) increment *= -1;
        if(offset < -0.5f) increment *= -1;

        renderer.material.mainTextureOffset = new Vector2(offset, 0);
    }
}
