/*
 * Rescales the child RectTransforms laid out for referenceResolution to the real screen, once in
 * Awake. MatchWidth or MatchHeight scale both axes by the one ratio, then push the children
 * outward on the other axis so the outermost active edges sit at the same fraction of the screen
 * edge as they did in the reference layout. Stretch scales each axis by its own ratio and shifts
 * nothing. The first loop scales every child and records active extents before and after; the
 * second loop applies the shifts.
 */
using UnityEngine;

[System.Serializable]
public class AkCanvasScaler : MonoBehaviour
{
	//Public Members
	public UiScaleMode UI_SCALE_MODE;
	/// <summary>
	/// Design size the children were laid out for; each axis used divides the screen size.
	/// </summary>
	public Vector2 referenceResolution;
	
	//Private Members
	private float wmult;
	private float hmult;
	/// <summary>
	/// Uniform factor on the matched axis; left at 0 in Stretch, where nothing reads it.
	/// </summary>
	private float usedmult;
	/// <summary>
	/// Extents on the unmatched axis before scaling; all four start at 0, so highest is never below
	/// 0 and lowest never above.
	/// </summary>
	private float oldHighest;
	private float oldLowest;
	private float newHighest;
	private float newLowest;
	private float highGapPercent;
	private float lowGapPercent;
	/// <summary>
	/// Shifts applied to children above and below the centre line.
	/// </summary>
	private float topVar;
	private float bottomVar;

    public AkCanvasScaler()
	{
	}

	public virtual void Awake()
	{
		wmult = Screen.width / referenceResolution.x;
		hmult = Screen.height / referenceResolution.y;
		{
			if (UI_SCALE_MODE == UiScaleMode.MatchWidth)
			{
				// Using the width ratio on both axes keeps proportions; e.g. 1600/800 gives 2 for
				// x and y.
				usedmult = wmult;
				hmult = wmult;
			}
			else if (UI_SCALE_MODE == UiScaleMode.MatchHeight)
			{
				usedmult = hmult;
				wmult = hmult;
			}
			else if (UI_SCALE_MODE == UiScaleMode.Stretch)
			{
			}
		}
		//Find highest and lowest point and set new scales & positions
		var i = 0;
		RectTransform childRect;
		var size = new Vector2();
		while ((i < transform.GetChildCount()))
		{
			childRect = (RectTransform)transform.GetChild(i);
			// Taken before scaling, in reference units, and reused below with usedmult for the
			// scaled extent.
			size = new Vector2(childRect.sizeDelta.x * childRect.localScale.x, childRect.sizeDelta.y * childRect.localScale.y);
			if (((transform.GetChild(i)).gameObject.activeSelf))
			{
				{
					if (UI_SCALE_MODE == UiScaleMode.MatchWidth)
					{
						// Edges are position plus or minus half the size on the unmatched axis.
						if (!(oldHighest >= childRect.anchoredPosition.y + (size.y / 2f)))
						{
							oldHighest = childRect.anchoredPosition.y + (size.y / 2f);
						}
						if (!(oldLowest <= childRect.anchoredPosition.y - (size.y / 2f)))
						{
							oldLowest = childRect.anchoredPosition.y - (size.y / 2f);
						}
					}
					else if (UI_SCALE_MODE == UiScaleMode.MatchHeight)
					{
						if (!(oldHighest >= childRect.anchoredPosition.x + (size.x / 2f)))
						{
							oldHighest = childRect.anchoredPosition.x + (size.x / 2f);
						}
						if (!(oldLowest <= childRect.anchoredPosition.x - (size.x / 2f)))
						{
							oldLowest = childRect.anchoredPosition.x - (size.x / 2f);
						}
					}
				}
			}
			{
				var setter = childRect.anchoredPosition;
				setter.x = childRect.anchoredPosition.x * wmult;
				childRect.anchoredPosition = setter;
			}
			{
				var setter = childRect.anchoredPosition;
				setter.y = childRect.anchoredPosition.y * hmult;
				childRect.anchoredPosition = setter;
			}
			// Inactive children are scaled as well; they are only left out of the extents.
			childRect.localScale = new Vector3(childRect.localScale.x * wmult, childRect.localScale.y * hmult, childRect.localScale.z);
			if (((transform.GetChild(i)).gameObject.activeSelf))
			{
				{
					if (UI_SCALE_MODE == UiScaleMode.MatchWidth)
					{
						// Same edges after scaling; size*usedmult matches the new localScale
						// because both axes share one factor here.
						if (!(newHighest >= childRect.anchoredPosition.y + ((size.y * usedmult) / 2f)))
						{
							newHighest = childRect.anchoredPosition.y + ((size.y * usedmult) / 2f);
						}
						if (!(newLowest <= childRect.anchoredPosition.y - ((size.y * usedmult) / 2f)))
						{
							newLowest = childRect.anchoredPosition.y - ((size.y * usedmult) / 2f);
						}
					}
					else if (UI_SCALE_MODE == UiScaleMode.MatchHeight)
					{
						if (!(newHighest >= childRect.anchoredPosition.x + ((size.x * usedmult) / 2f)))
						{
							newHighest = childRect.anchoredPosition.x + ((size.x * usedmult) / 2f);
						}
						if (!(newLowest <= childRect.anchoredPosition.x - ((size.x * usedmult) / 2f)))
						{
							newLowest = childRect.anchoredPosition.x - ((size.x * usedmult) / 2f);
						}
					}
				}
			}
			i++;
		}
		{
			if (UI_SCALE_MODE == UiScaleMode.MatchWidth)
			{
				// Example: reference 800x600 on a 1600x1600 screen; a child at y 250, height 100
				// gives oldHighest 300, newHighest 600, highGapPercent 1, so topVar is 800 - 600 =
				// 200 and the top edge lands at 800, the screen's half-height.
				highGapPercent = oldHighest / (referenceResolution.y * 0.5f);
				lowGapPercent = -oldLowest / (referenceResolution.y * 0.5f);
				topVar = ((Screen.height * highGapPercent) / 2f) - newHighest;
				bottomVar = (-((Screen.height * lowGapPercent) / 2f)) - newLowest;
			}
			else if (UI_SCALE_MODE == UiScaleMode.MatchHeight)
			{
				highGapPercent = oldHighest / (referenceResolution.x * 0.5f);
				lowGapPercent = -oldLowest / (referenceResolution.x * 0.5f);
				topVar = ((Screen.width * highGapPercent) / 2f) - newHighest;
				bottomVar = (-((Screen.width * lowGapPercent) / 2f)) - newLowest;
			}
		}
		//Adjust positions to set new highest and lowest points to be on the edges of the screen
		i = 0;
		// Must run after every child is measured, because topVar and bottomVar depend on all of
		// them.
		while ((i < transform.GetChildCount()))
		{
			childRect = (RectTransform)transform.GetChild(i);
			{
				if (UI_SCALE_MODE == UiScaleMode.MatchWidth)
				{
					// Children above the centre line move by topVar, those below by bottomVar;
					// ones exactly at 0 stay put, and each moves once.
					if (!(childRect.anchoredPosition.y <= 0))
					{
						{
							var setter = childRect.anchoredPosition;
							setter.y = childRect.anchoredPosition.y + topVar;
							childRect.anchoredPosition = setter;
						}
					}
					else if (!(childRect.anchoredPosition.y >= 0))
					{
						{
							var setter = childRect.anchoredPosition;
							setter.y = childRect.anchoredPosition.y + bottomVar;
							childRect.anchoredPosition = setter;
						}
					}
				}
				else if (UI_SCALE_MODE == UiScaleMode.MatchHeight)
				{
					if (!(childRect.anchoredPosition.x <= 0))
					{
						{
							var setter = childRect.anchoredPosition;
							setter.x = childRect.anchoredPosition.x + topVar;
							childRect.anchoredPosition = setter;
						}
					}
					else if (!(childRect.anchoredPosition.x >= 0))
					{
						{
							var setter = childRect.anchoredPosition;
							setter.x = childRect.anchoredPosition.x + bottomVar;
							childRect.anchoredPosition = setter;
						}
					}
				}
			}
			i++;
		}
	}
	
	public virtual void Main()
	{
	}
}
