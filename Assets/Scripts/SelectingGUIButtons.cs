/*
 * Gives a GUITexture button a hover highlight. Awake keeps the original texture. Entering the
 * button swaps in glowTexture, and leaving it puts back the original texture and the size cached
 * in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectingGUIButtons : MonoBehaviour
{
	private Texture2D normalTexture;

	public Texture2D glowTexture;

	private float ConstantPercentage;

	private int height;

	private int width;

	private int ActualHeight;

	private int ActualWidth;

	public SelectingGUIButtons()
	{
		this.ConstantPercentage = 1.5f;
	}

	public virtual void Awake()
	{
		this.normalTexture = (Texture2D)base.GetComponent<GUITexture>().texture;
	}

	public virtual void Start()
	{
		this.ActualHeight = (int)base.GetComponent<GUITexture>().pixelInset.height;
		this.ActualWidth = (int)base.GetComponent<GUITexture>().pixelInset.width;
		// Because both steps are zero, OnMouseEnter changes only the texture and leaves the size
		// as it is.
		this.height = 0;
		this.width = 0;
	}

	public virtual void OnMouseEnter()
	{
		base.GetComponent<GUITexture>().texture = this.glowTexture;
		GUITexture texture = base.GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		inset.height = base.GetComponent<GUITexture>().pixelInset.height - this.height;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.width = base.GetComponent<GUITexture>().pixelInset.width - this.width;
		texture.pixelInset = inset;
	}

	public virtual void OnMouseExit()
	{
		base.GetComponent<GUITexture>().texture = this.normalTexture;
		GUITexture texture = base.GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		// The sizes were stored as ints, so a fractional size is truncated on exit: 120.75 comes
		// back as 120.
		inset.height = this.ActualHeight;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.width = this.ActualWidth;
		texture.pixelInset = inset;
	}

	public virtual void Main()
	{
	}
}
