/*
 * Gives a GUITexture button a pressed look: pressing swaps in glowTexture and recentres the inset,
 * while releasing over the button or leaving it restores the cached texture and the inset recorded
 * in Start. Awake caches normalTexture before any press can swap the texture, so the restore steps
 * always have the scene image to put back. A nonzero flag freezes the button, since every mouse
 * handler first checks that it is 0.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ZoomingGUIButtons : MonoBehaviour
{
    private Texture2D normalTexture;
    public int flag;
    public Texture2D glowTexture;
    private float ConstantPercentage;
    /// <summary>
    /// Amount taken off the inset height per press; Start sets it and width to 0, so a press keeps
    /// the size and only the texture changes.
    /// </summary>
    private float height;
    private float width;
    private float ActualHeight;
    private float ActualWidth;
    private float ActualX;
    private float ActualY;

    public ZoomingGUIButtons()
    {
        ConstantPercentage = 5.5f;
    }

    public virtual void Awake()
    {
        normalTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

    public virtual void Start()
    {
        ActualHeight = GetComponent<GUITexture>().pixelInset.height;
        ActualWidth = GetComponent<GUITexture>().pixelInset.width;
        height = 0;
        width = 0;
        ActualX = GetComponent<GUITexture>().pixelInset.x;
        ActualY = GetComponent<GUITexture>().pixelInset.y;
        // Start clears flag, so a value set in the Inspector does not carry into play.
        flag = 0;
    }

    public virtual void OnMouseEnter()
    {
    }

    public virtual void OnMouseExit()
    {
        if(flag==0)
        {
            GetComponent<GUITexture>().texture = normalTexture;
            Rect inset = GetComponent<GUITexture>().pixelInset;
            inset.height = ActualHeight;
            inset.width = ActualWidth;
            inset.x = ActualX;
            inset.y = ActualY;
            GetComponent<GUITexture>().pixelInset = inset;
        }
    }

    public virtual void OnMouseDown()
    {
        if(flag==0)
        {
            GetComponent<GUITexture>().texture = glowTexture;
            Rect inset = GetComponent<GUITexture>().pixelInset;
            // Shrinks from the current inset, not the recorded size, so it relies on OnMouseExit
            // or OnMouseUpAsButton restoring the size between presses.
            inset.height = inset.height - height;
            inset.width = inset.width - width;
            // Offsets from the recorded origin by half the size lost, so the pressed image stays
            // centred where the original was.
            inset.x = ActualX + (ActualWidth - inset.width)/2;
            inset.y = ActualY + (ActualHeight - inset.height)/2;
            GetComponent<GUITexture>().pixelInset = inset;
        }
    }

    public virtual void OnMouseUpAsButton()
    {
        if(flag==0)
        {
            GetComponent<GUITexture>().texture = normalTexture;
            Rect inset = GetComponent<GUITexture>().pixelInset;
            inset.height = ActualHeight;
            inset.width = ActualWidth;
            inset.x = ActualX;
            inset.y = ActualY;
            GetComponent<GUITexture>().pixelInset = inset;
        }
    }

    public virtual void Main()
    {
    }
}
