using UnityEngine;

/// MouseLook rotates the transform based on the mouse delta.
/// Minimum and Maximum values can be used to constrain the possible rotation

/// To make an FPS style character:
/// - Create a capsule.
/// - Add the MouseLook script to the capsule.
///   -> Set the mouse look to use MouseX. (You want to only turn character but not tilt it)
/// - Add FPSInputController script to the capsule
///   -> A CharacterMotor and a CharacterController component will be automatically added.

/// - Create a camera. Make the camera a child of the capsule. Reset it's transform.
/// - Add a MouseLook script to the camera.
///   -> Set the mouse look to use MouseY. (You want the camera to tilt up and down like a head. The character already turns.)
[AddComponentMenu("Camera-Control/Smooth Mouse Look")]
public class SmoothMouseLook : MonoBehaviour {
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	
	private float cRotX = 0;
	private float cRotY = 0;
	
	private float nRotX = 0;
	private float nRotY = 0;
	
	private float mRotX = 0;
	private float mRotY = 0;
	
	private float rotationY = 0F;
	
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	public float speed = 10f;

	/// <summary>
	/// Lerps a fraction deltaTime*speed toward the target each frame, smoothing input; at speed 10
	/// and 60 fps that is about 17 percent.
	/// </summary>
	void Update ()
	{
		if (axes == RotationAxes.MouseXAndY)
		{
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			
			// Lerp on raw angles goes the long way around at the 0 and 360 wrap.
			nRotX = Mathf.Lerp(transform.localEulerAngles.y, rotationX, Time.deltaTime * speed);
			
			// Pitch smooths from the previous frame's target, not the displayed angle, so the lag
			// is one frame's input.
			cRotY = rotationY;
			
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			nRotY = Mathf.Lerp(cRotY, rotationY, Time.deltaTime * speed);
			
			
			transform.localEulerAngles = new Vector3(-nRotY, nRotX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			// Accumulated unwrapped yaw avoids the 360 wrap that reading euler angles would cause.
			mRotX += Input.GetAxis("Mouse X") * sensitivityX;
			
			// Logs every frame in this mode.
			Debug.Log("eulery = " + transform.localEulerAngles.y + " mrotX = " + mRotX);
			
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, mRotX, 0);
		}
		else
		{
			cRotY = rotationY;
			
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			nRotY = Mathf.Lerp(cRotY, rotationY, Time.deltaTime * speed);
			
			transform.localEulerAngles = new Vector3(-nRotY, transform.localEulerAngles.y, 0);
		}
	}
	
	void Start ()
	{
		// Seeds yaw from the starting rotation so the first frame does not snap.
		mRotX = transform.localEulerAngles.y;
		mRotY = transform.localEulerAngles.x;
		
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
	
}
