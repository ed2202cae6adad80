/*
 * Rescales the on-screen layout from a 480x320 reference to the actual screen, once, when the
 * object wakes. Every GUITexture inset and every GUIText offset in the three arrays is multiplied
 * by the width and height ratios. On wide screens both text arrays also get larger fonts.
 * Afterwards the arrays are cleared and the component removes itself, so nothing is scaled twice.
 */
using System;
using UnityEngine;

[Serializable]
public class AdjustGUI : MonoBehaviour
{
	public GUITexture[] TextureArray;

	public GUIText[] TextArray1;

	public GUIText[] TextArray2;

	public Font BigFont1;

	public Font BigFont2;

	public float wmult;

	public float hmult;

	public AdjustGUI()
	{
	}

	public virtual void Awake()
	{
		// On a 960x640 screen both multipliers are 2, so an inset at x 10 with width 100 becomes x
		// 20 with width 200.
		this.wmult = Screen.width / 480f;
		this.hmult = Screen.height / 320f;
		int i = 0;
		for (; i < this.TextureArray.Length; i++)
		{
			GUITexture texture = this.TextureArray[i];
			Rect inset = texture.pixelInset;
			inset.x = texture.pixelInset.x * this.wmult;
			texture.pixelInset = inset;
			inset = texture.pixelInset;
			inset.y = texture.pixelInset.y * this.hmult;
			texture.pixelInset = inset;
			inset = texture.pixelInset;
			inset.width = texture.pixelInset.width * this.wmult;
			texture.pixelInset = inset;
			inset = texture.pixelInset;
			inset.height = texture.pixelInset.height * this.hmult;
			texture.pixelInset = inset;
		}
		this.TextureArray = null;
		int j = 0;
		for (; j < this.TextArray1.Length; j++)
		{
			GUIText text = this.TextArray1[j];
			Vector2 offset = text.pixelOffset;
			offset.x = text.pixelOffset.x * this.wmult;
			text.pixelOffset = offset;
			offset = text.pixelOffset;
			offset.y = text.pixelOffset.y * this.hmult;
			text.pixelOffset = offset;
			// The bigger fonts apply only from 720 pixels wide (wmult 1.5) upward; the vertical
			// ratio plays no part in this choice.
			if (!(this.wmult < 1.5f))
			{
				this.TextArray1[j].font = this.BigFont1;
			}
		}
		this.TextArray1 = null;
		int k = 0;
		for (; k < this.TextArray2.Length; k++)
		{
			GUIText text = this.TextArray2[k];
			Vector2 offset = text.pixelOffset;
			offset.x = text.pixelOffset.x * this.wmult;
			text.pixelOffset = offset;
			offset = text.pixelOffset;
			offset.y = text.pixelOffset.y * this.hmult;
			text.pixelOffset = offset;
			if (!(this.wmult < 1.5f))
			{
				this.TextArray2[k].font = this.BigFont2;
			}
		}
		this.TextArray2 = null;
		// Only this component is destroyed, so the scaled textures and texts stay in the scene.
		UnityEngine.Object.Destroy(this);
	}

	public virtual void Main()
	{
	}
}
