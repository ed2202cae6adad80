/*
 * Each frame rolls the object around Z toward the device's sideways tilt, eased by Lerp. For
 * example, acceleration.x of 0.5 targets -45 degrees.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {
	private float smooth = 5.0f;
	public float tiltAngle = 90.0f;
	public float tiltAroundZ = 0;
	
	public void Start () {
	}
	
	public void Update () {
		 tiltAroundZ = Input.acceleration.x * -tiltAngle;
		 Quaternion target = Quaternion.Euler(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, tiltAroundZ);
		 transform.localRotation = Quaternion.Lerp(transform.localRotation, target, Time.deltaTime * smooth);		
	}	
		
}
