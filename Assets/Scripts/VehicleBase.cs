/*
 * Spins the object about its vertical axis while the mouse drags across it, then lets the spin
 * coast to a stop. OnMouseDown records the start point, OnMouseDrag sets speed from each event's
 * horizontal movement, and Update keeps rotating by the leftover speed while decaying it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class VehicleBase : MonoBehaviour
{
	public float speed;

	private Vector3 prevPoint;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Moves speed toward zero by 0.01 per frame, so the spin-down time depends on frame rate;
		// the last step stops at zero.
		if (!(speed <= 0f))
		{
			speed = Mathf.Max(speed - 0.01f, 0f);
		}
		if (!(speed >= 0f))
		{
			speed = Mathf.Min(speed + 0.01f, 0f);
		}
		base.transform.Rotate(0f, speed * Time.deltaTime * 100f / 1.66f, 0f);
	}

	public virtual void OnMouseDown()
	{
		Vector3 mousePoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		prevPoint = mousePoint;
	}

	public virtual void OnMouseDrag()
	{
		Vector3 mousePoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		// Dragging 50 pixels left gives (prev - cur)/5 = 10, which is clamped to 5 degrees per
		// drag event; rightward drags give negative speed.
		speed = (prevPoint.x - mousePoint.x) / 5f;
		if (!(speed <= 5f))
		{
			speed = 5f;
		}
		if (!(speed >= -5f))
		{
			speed = -5f;
		}
		base.transform.Rotate(0f, speed, 0f);
		// Moving the mouse up 40 pixels lowers zCor by 40/20 = 2.
		SmoothFollowCopy.zCor -= (prevPoint.y - mousePoint.y) / 20f;
		prevPoint = mousePoint;
	}

	public virtual void Main()
	{
	}
}
