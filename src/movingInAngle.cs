/*
 * Moves the object along its own forward axis at 35 units per second per unit of speed.
 */
using UnityEngine;

public class movingInAngle : MonoBehaviour {

    public float speed = 1.0f;

    void Update()
    {
        Vector3 direction = transform.TransformDirection(Vector3.forward);

        transform.localPosition += direction * speed * Time.deltaTime * 35;
    }
}
