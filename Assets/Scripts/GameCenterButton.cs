/*
 * Gives a GUITexture a press effect: pressing shrinks it by a fixed percentage around its centre,
 * and leaving or releasing restores the size, place and texture read at Start. Start must run
 * before any mouse event, since the restore values come from it. A completed click also calls
 * JCBridge.LaunchLeaderboards after the restore.
 */
using UnityEngine;

[System.Serializable]
public class GameCenterButton : MonoBehaviour
{
	private Texture2D normalTexture;
	/// <summary>
	/// Shrink per press as a percentage of the original size.
	/// </summary>
	private float ConstantPercentage;
	private float height;
	private float width;
	private float ActualHeight;
	private float ActualWidth;
	private float ActualX;
	private float ActualY;
	
	public GameCenterButton() {
		ConstantPercentage = 5.5f;
	}
	
	public virtual void Awake()
	{
	}
	
	public virtual void Start()
	{
		normalTexture = (Texture2D)GetComponent<GUITexture>().texture;
		ActualHeight = GetComponent<GUITexture>().pixelInset.height;
		ActualWidth = GetComponent<GUITexture>().pixelInset.width;
		// A 200x100 inset at 5.5% gives a step of 11 wide and 5.5 high.
		height = (GetComponent<GUITexture>().pixelInset.height * ConstantPercentage) / 100;
		width = (GetComponent<GUITexture>().pixelInset.width * ConstantPercentage) / 100;
		ActualX = GetComponent<GUITexture>().pixelInset.x;
		ActualY = GetComponent<GUITexture>().pixelInset.y;
	}
	
	public virtual void OnMouseExit()
	{
		// Undoes OnMouseDown whenever the pointer leaves, pressed or not.
		GetComponent<GUITexture>().texture = normalTexture;
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.height = ActualHeight;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.width = ActualWidth;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.x = ActualX;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.y = ActualY;
			GetComponent<GUITexture>().pixelInset = rect;
		}
	}
	
	public virtual void OnMouseDown()
	{
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			// Subtracts from the current size, not the original, so each call takes another step
			// off.
			rect.height = GetComponent<GUITexture>().pixelInset.height - height;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.width = GetComponent<GUITexture>().pixelInset.width - width;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			// Re-centres: width 200 shrunk to 189 moves x right by 5.5, keeping the centre fixed.
			rect.x = ActualX + ((ActualWidth - GetComponent<GUITexture>().pixelInset.width) / 2);
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.y = ActualY + ((ActualHeight - GetComponent<GUITexture>().pixelInset.height) / 2);
			GetComponent<GUITexture>().pixelInset = rect;
		}
	}
	
	public virtual void OnMouseUpAsButton()
	{
		GetComponent<GUITexture>().texture = normalTexture;
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.height = ActualHeight;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.width = ActualWidth;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.x = ActualX;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		{
			var rect = GetComponent<GUITexture>().pixelInset;
			rect.y = ActualY;
			GetComponent<GUITexture>().pixelInset = rect;
		}
		// Fires only after the inset is restored; Unity calls OnMouseUpAsButton when release is
		// over the element that was pressed.
		JCBridge.LaunchLeaderboards();
	}
	public virtual void Main()
	{
	}
}
