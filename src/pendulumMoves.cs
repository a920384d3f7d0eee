/*
 * Swings the object by adding a sine offset to one quaternion component of its starting local
 * rotation, chosen by axis.
 */
using UnityEngine;

public class pendulumMoves : MonoBehaviour {

    public enum DIR { X, Y, Z };
    public DIR axis;

    public float speed = 4.0f;
    public float range = 0.1f;

    Quaternion startRot;
    float timer = 0;

    void Start()
    {
        startRot = transform.localRotation;
    }
    void Update()
    {
        // timer advances by 0.01 per frame rather than per second, so with speed 4 one full swing
        // takes about 157 frames.
        timer += 0.01f;
        Quaternion rotation = transform.localRotation;
        switch (axis)
        {
            case DIR.X: rotation.x = startRot.x + Mathf.Sin(timer * speed) * range; break;
            case DIR.Y: rotation.y = startRot.y + Mathf.Sin(timer * speed) * range; break;
            case DIR.Z: rotation.z = startRot.z + Mathf.Sin(timer * speed) * range; break;
        }
        transform.localRotation = rotation;
    }
}
