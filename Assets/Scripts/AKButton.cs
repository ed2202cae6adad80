/*
 * Wraps a cloned GUITexture as a button with a normal and a glow texture, and keeps its pixel
 * inset centred on a stored position at a stored scale. The constructor loads both textures from
 * Resources, clones the prefab at the origin and lays out the inset. setPosition and setScale
 * rebuild the inset from the texture showing at that moment, so the position and scale fields must
 * stay in step with what is on screen. setNormal and setGlow only swap the texture.
 */
using UnityEngine;

[System.Serializable]
public class AKButton : MonoBehaviour
{
	/// <summary>
	/// Clone of the prefab; every method that touches the screen reaches the GUITexture through it.
	/// </summary>
	private Transform self;
	private Texture2D normalTexture;
	private Texture2D glowTexture;
	private Vector2 position;
	private Vector2 scale;
	
	public AKButton(Transform prefab, string normalImagePath, string glowImagePath, Vector2 pos)
	{
		normalTexture = Resources.Load(normalImagePath) as Texture2D;
		glowTexture = Resources.Load(glowImagePath) as Texture2D;
		scale = new Vector2(1, 1);
		position = pos;
		self = Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
		self.GetComponent<GUITexture>().texture = normalTexture;
		// Centres the inset on position: a 100x40 texture at scale 1 and position (200, 300) gives
		// Rect(150, 280, 100, 40).
		self.GetComponent<GUITexture>().pixelInset = new Rect(((-self.GetComponent<GUITexture>().texture.width) * scale.x / 2f) + position.x, ((-self.GetComponent<GUITexture>().texture.height) * scale.y / 2f) + position.y, self.GetComponent<GUITexture>().texture.width * scale.x, self.GetComponent<GUITexture>().texture.height * scale.y);
	}
	
	public virtual void setNormal()
	{
		self.GetComponent<GUITexture>().texture = normalTexture;
	}
	
	/// <summary>
	/// Only the texture changes, so the glow image is drawn in the inset laid out for the last
	/// texture's size.
	/// </summary>
	public virtual void setGlow()
	{
		self.GetComponent<GUITexture>().texture = glowTexture;
	}
	
	public virtual void setPosition(Vector2 pos)
	{
		{
			var rect = self.GetComponent<GUITexture>().pixelInset;
			// Multiplies by scale as setScale does, so the scaled inset stays centred on pos.
			rect.x = ((-self.GetComponent<GUITexture>().texture.width) * scale.x / 2f) + pos.x;
			self.GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = self.GetComponent<GUITexture>().pixelInset;
			rect.y = ((-self.GetComponent<GUITexture>().texture.height) * scale.y / 2f) + pos.y;
			self.GetComponent<GUITexture>().pixelInset = rect;
		}
		// Stored so a later setScale re-centres on this point rather than the old one.
		position = pos;
	}
	
	public virtual Vector2 getPosition()
	{
		return position;
	}
	
	public virtual void setScale(Vector2 scl)
	{
		scale = scl;
		// Same layout as the constructor but uses the texture now showing, so the glow texture's
		// size counts if it is set.
		self.GetComponent<GUITexture>().pixelInset = new Rect(((-self.GetComponent<GUITexture>().texture.width) * scale.x / 2f) + position.x, ((-self.GetComponent<GUITexture>().texture.height) * scale.y / 2f) + position.y, self.GetComponent<GUITexture>().texture.width * scale.x, self.GetComponent<GUITexture>().texture.height * scale.y);
	}
	
	public virtual Vector2 getScale()
	{
		return scale;
	}
	
	public virtual void setColor(Color color)
	{
	}
	
	public virtual void update()
	{
		MonoBehaviour.print("asdfasdfasdfadsf");
	}
}
