/*
 * Each unpaused frame, spins every child of this object about its own X axis by GamePlay.currSpeed
 * times 50 degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateWithSpeed : MonoBehaviour
{
	public float speed;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Monitor.isPaused == 0)
		{
			for (int i = 0; i < gameObject.transform.childCount; i++)
				gameObject.transform.GetChild(i).Rotate(GamePlay.currSpeed * 50, gameObject.transform.rotation.y, 0);
		}
	}
}
