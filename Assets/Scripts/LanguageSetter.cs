/*
 * Drives one language-choice button built on a GUITexture. Start caches the button's original
 * inset and derives a 5.5 percent shrink step. Pressing the button shrinks it around its centre.
 * Leaving the button or releasing it restores the cached rectangle, and a completed click also
 * sets Language.targetLanguage to this button's number. Each frame, Update shows the border only
 * when the stored "mylanguage" preference equals btnNumber.
 */
using System;
using UnityEngine;

[Serializable]
public class LanguageSetter : MonoBehaviour
{
	private Texture2D normalTexture;

	public int btnNumber;

	public GUITexture border;

	private float ConstantPercentage;

	private float height;

	private float width;

	private float ActualHeight;

	private float ActualWidth;

	private float ActualX;

	private float ActualY;

	public LanguageSetter()
	{
		// The shrink step used by OnMouseDown is this percentage of the button's starting width
		// and height.
		this.ConstantPercentage = 5.5f;
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		// Start caches these values, so the restore handlers return the button to its inset as it
		// was when Start ran.
		this.ActualHeight = base.GetComponent<GUITexture>().pixelInset.height;
		this.ActualWidth = base.GetComponent<GUITexture>().pixelInset.width;
		this.height = base.GetComponent<GUITexture>().pixelInset.height * this.ConstantPercentage / 100f;
		this.width = base.GetComponent<GUITexture>().pixelInset.width * this.ConstantPercentage / 100f;
		this.ActualX = base.GetComponent<GUITexture>().pixelInset.x;
		this.ActualY = base.GetComponent<GUITexture>().pixelInset.y;
	}

	public virtual void OnMouseEnter()
	{
	}

	public virtual void Update()
	{
		// The two checks keep the border in step with the saved preference, and a change is
		// written only when the state actually differs.
		if (!this.border.enabled && PlayerPrefs.GetInt("mylanguage") == this.btnNumber)
		{
			this.border.enabled = true;
		}
		if (this.border.enabled == true && PlayerPrefs.GetInt("mylanguage") != this.btnNumber)
		{
			this.border.enabled = false;
		}
	}

	public virtual void OnMouseExit()
	{
		GUITexture texture = base.GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		inset.height = this.ActualHeight;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.width = this.ActualWidth;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.x = this.ActualX;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.y = this.ActualY;
		texture.pixelInset = inset;
	}

	public virtual void OnMouseDown()
	{
		GUITexture texture = base.GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		// The shrink is subtracted from the current size, so the button returns to its full size
		// only through OnMouseExit or OnMouseUpAsButton.
		inset.height = base.GetComponent<GUITexture>().pixelInset.height - this.height;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.width = base.GetComponent<GUITexture>().pixelInset.width - this.width;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		// Half of the lost size is added back to x and y to keep the button centred: a 200 wide
		// button loses 11 and moves right by 5.5.
		inset.x = this.ActualX + (this.ActualWidth - base.GetComponent<GUITexture>().pixelInset.width) / 2f;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.y = this.ActualY + (this.ActualHeight - base.GetComponent<GUITexture>().pixelInset.height) / 2f;
		texture.pixelInset = inset;
	}

	public virtual void OnMouseUpAsButton()
	{
		GUITexture texture = base.GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		inset.height = this.ActualHeight;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.width = this.ActualWidth;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.x = this.ActualX;
		texture.pixelInset = inset;
		texture = base.GetComponent<GUITexture>();
		inset = texture.pixelInset;
		inset.y = this.ActualY;
		texture.pixelInset = inset;
		// A click only records the requested language here; the border follows later, once the
		// "mylanguage" preference matches btnNumber.
		Language.targetLanguage = this.btnNumber;
	}

	public virtual void Main()
	{
	}
}
