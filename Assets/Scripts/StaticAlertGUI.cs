/*
 * Shows one of up to eight alert images on this GUITexture, chosen by the shared static
 * currentAlert. Start looks up the textures in Language.finalButtonTextures by the serial numbers
 * set in the Inspector and shows the first one. Update then keeps the displayed texture matching
 * currentAlert every frame. Other code picks an alert by writing a value from 1 to 8 to
 * currentAlert. Any other value leaves the current image in place.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticAlertGUI : MonoBehaviour
{
	private Texture2D normalTexture1;

	private Texture2D normalTexture2;

	private Texture2D normalTexture3;

	private Texture2D normalTexture4;

	private Texture2D normalTexture5;

	private Texture2D normalTexture6;

	private Texture2D normalTexture7;

	private Texture2D normalTexture8;

	public int serial1;

	public int serial2;

	public int serial3;

	public int serial4;

	public int serial5;

	public int serial6;

	public int serial7;

	public int serial8;

	/// <summary>
	/// This field is static, so every instance reads the same alert number, and any instance's
	/// Awake resets it to 1.
	/// </summary>
	[NonSerialized]
	public static int currentAlert;

	public StaticAlertGUI()
	{
	}

	public virtual void Awake()
	{
		StaticAlertGUI.currentAlert = 1;
	}

	public virtual void Start()
	{
		// A slot is filled only when its serial is no greater than Language.buttonsCount and the
		// entry is non-null. Otherwise the field stays null, and selecting that alert assigns a
		// null texture.
		if (this.serial1 <= Language.buttonsCount && Language.finalButtonTextures[this.serial1] != null)
		{
			this.normalTexture1 = (Texture2D)Language.finalButtonTextures[this.serial1];
		}
		if (this.serial2 <= Language.buttonsCount && Language.finalButtonTextures[this.serial2] != null)
		{
			this.normalTexture2 = (Texture2D)Language.finalButtonTextures[this.serial2];
		}
		if (this.serial3 <= Language.buttonsCount && Language.finalButtonTextures[this.serial3] != null)
		{
			this.normalTexture3 = (Texture2D)Language.finalButtonTextures[this.serial3];
		}
		if (this.serial4 <= Language.buttonsCount && Language.finalButtonTextures[this.serial4] != null)
		{
			this.normalTexture4 = (Texture2D)Language.finalButtonTextures[this.serial4];
		}
		if (this.serial5 <= Language.buttonsCount && Language.finalButtonTextures[this.serial5] != null)
		{
			this.normalTexture5 = (Texture2D)Language.finalButtonTextures[this.serial5];
		}
		if (this.serial6 <= Language.buttonsCount && Language.finalButtonTextures[this.serial6] != null)
		{
			this.normalTexture6 = (Texture2D)Language.finalButtonTextures[this.serial6];
		}
		if (this.serial7 <= Language.buttonsCount && Language.finalButtonTextures[this.serial7] != null)
		{
			this.normalTexture7 = (Texture2D)Language.finalButtonTextures[this.serial7];
		}
		if (this.serial8 <= Language.buttonsCount && Language.finalButtonTextures[this.serial8] != null)
		{
			this.normalTexture8 = (Texture2D)Language.finalButtonTextures[this.serial8];
		}
		// The first alert is shown right away, matching the value of 1 that Awake sets.
		base.GetComponent<GUITexture>().texture = this.normalTexture1;
	}

	public virtual void Update()
	{
		int alert = StaticAlertGUI.currentAlert;
		if (alert == 1)
		{
			// The texture is compared before it is assigned, so it is rewritten only when the
			// alert number changes.
			if (base.GetComponent<GUITexture>().texture != this.normalTexture1)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture1;
			}
		}
		else if (alert == 2)
		{
			if (base.GetComponent<GUITexture>().texture != this.normalTexture2)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture2;
			}
		}
		else if (alert == 3)
		{
			if (base.GetComponent<GUITexture>().texture != this.normalTexture3)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture3;
			}
		}
		else if (alert == 4)
		{
			if (base.GetComponent<GUITexture>().texture != this.normalTexture4)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture4;
			}
		}
		else if (alert == 5)
		{
			if (base.GetComponent<GUITexture>().texture != this.normalTexture5)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture5;
			}
		}
		else if (alert == 6)
		{
			if (base.GetComponent<GUITexture>().texture != this.normalTexture6)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture6;
			}
		}
		else if (alert == 7)
		{
			if (base.GetComponent<GUITexture>().texture != this.normalTexture7)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture7;
			}
		}
		else if (alert == 8 && base.GetComponent<GUITexture>().texture != this.normalTexture8)
		{
			base.GetComponent<GUITexture>().texture = this.normalTexture8;
		}
	}

	public virtual void Main()
	{
	}
}
