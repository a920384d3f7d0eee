/*
 * Rotates each bone toward the rotation at the same index in rotations, so rotations needs at
 * least as many entries as bones.
 */
using UnityEngine;

public class moveBones : MonoBehaviour {

    public GameObject[] bones;
    public Quaternion[] rotations;
    public float speed = 1.0f;
    public bool lerper = false;

    private float timer = 0;

    void Update()
    {
        if (lerper)
        {
            for (int i = 0; i < bones.Length; i++)
            {
                bones[i].transform.localRotation = Quaternion.Lerp(bones[i].transform.localRotation, rotations[i], Time.deltaTime * speed);
            }
        }
        else
        {
            // timer is never reset, and once it reaches 1 Lerp returns the target, so with speed 1
            // the bones land exactly after about one second.
            if (timer < 1) timer += Time.deltaTime * speed;

            for (int i = 0; i < bones.Length; i++)
            {
                bones[i].transform.localRotation = Quaternion.Lerp(bones[i].transform.localRotation, rotations[i], timer);
            }
        }
    }
}
