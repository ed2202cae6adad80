/*
 * Plain data for one vehicle: its transform, track, speed, and several flags and counts.
 */
using UnityEngine;

[System.Serializable]
public class Vehicle
{
	public Transform body;
	public int track;
	public float speed;
	public float hornFlag;
	public int blinkCount;
	public int collisionCount;
	public int overtakeFlag;
}
