/*
 * Keeps the camera on a circle of radius distance in its y-z plane. The static zCor picks the
 * point on that circle, and LateUpdate eases toward it and then aims at target.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowCopy : MonoBehaviour
{
	public Transform target;

	public int distance = 13;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	[System.NonSerialized] public static float zCor = 10f;

	public void LateUpdate ()
	{
		if (!target) return;

		if (zCor < 0.5f) zCor = 0.5f;
		if (zCor > distance * 0.98f) zCor = distance * 0.98f;
		// With distance 13 and zCor 5, height is 12.
		float height = Mathf.Sqrt(distance * distance - (zCor * zCor));

		// Smooth the position.
		transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, height, -zCor), GamePlay.deltaTimeBackUp);

		// Always look at the target.
		transform.LookAt(target);
	}
}
