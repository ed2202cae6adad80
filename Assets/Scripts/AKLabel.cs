/*
 * Wraps a cloned GUIText as a bold, white, right-anchored label and mirrors some of its settings
 * in public fields. The constructor sets text, size and pixel offset; the setters then change the
 * GUIText directly and update the matching field where one exists. Opacity is kept as 0 to 255 and
 * turned into the material's alpha.
 */
using UnityEngine;

[System.Serializable]
public class AKLabel
{
	[HideInInspector]
	public Transform self;
	private Transform shadow;
	public int iTag;
	public Vector2 position;
	public int opacity;
	public bool active;
	
	public AKLabel(Transform prefab, Vector3 pos, string text, float size)
	{
		position = pos;
		// The clone sits at viewport centre (0.5, 0.5), one step past pos.z in depth; only x and y
		// of pos go to the pixel offset.
		self = Object.Instantiate(prefab, new Vector3(0.5f, 0.5f, pos.z + 1), Quaternion.identity);
		self.GetComponent<GUIText>().text = text;
		// Truncated, so a size of 17.9 becomes 17.
		self.GetComponent<GUIText>().fontSize = (int)size;
		self.GetComponent<GUIText>().anchor = TextAnchor.MiddleRight;
		self.GetComponent<GUIText>().alignment = TextAlignment.Right;
		self.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
		self.GetComponent<GUIText>().material.color = Color.white;
		self.GetComponent<GUIText>().pixelOffset = position;
		iTag = 0;
		// White was set just above, so alpha 1 gives 255 here.
		opacity = (int)(self.GetComponent<GUIText>().material.color.a * 255);
	}
	
	public virtual void setString(string text)
	{
		self.gameObject.GetComponent<GUIText>().text = text;
	}
	
	public virtual void setPosition(Vector2 pos)
	{
		position = pos;
		self.gameObject.GetComponent<GUIText>().pixelOffset = position;
	}
	
	public virtual void setAnchor(TextAnchor anchor)
	{
		self.GetComponent<GUIText>().anchor = anchor;
	}
	
	public virtual void setAlignment(TextAlignment alignment)
	{
		self.GetComponent<GUIText>().alignment = alignment;
	}
	
	public virtual void setColor(Color color)
	{
		self.gameObject.GetComponent<GUIText>().material.color = color;
	}
	
	public virtual void setOpacity(int opc)
	{
		opacity = opc;
		// Keeps the current RGB and sets alpha to opc/255, so 128 gives about 0.5; values outside
		// 0 to 255 are passed on as they are.
		self.gameObject.GetComponent<GUIText>().material.color = new Color(self.gameObject.GetComponent<GUIText>().material.color.r, self.gameObject.GetComponent<GUIText>().material.color.g, self.gameObject.GetComponent<GUIText>().material.color.b, opacity / 255f);
	}
	
	public virtual void setShadowColor(Color color)
	{
	}
	
	public virtual void setFont(Font font)
	{
		self.gameObject.GetComponent<GUIText>().font = font;
	}
	
	public virtual void setActive(bool bl)
	{
		active = bl;
		// Sets the legacy active flag on the clone; the field mirrors it.
		self.gameObject.active = bl;
	}
}
