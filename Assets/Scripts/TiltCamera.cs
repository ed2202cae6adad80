/*
 * Eases the local Z rotation toward -tiltAngle times the sideways acceleration, keeping X and Y.
 * At 60 fps, each frame closes about 8% of the remaining gap.
 */
using UnityEngine;

public class TiltCamera : MonoBehaviour {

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
