/*
 * Shrinks a GUITexture button by 5.5% of its size while pressed and restores it on release or
 * exit, after first replacing its texture with a localized one from Language.finalButtonTextures.
 * Start swaps the texture before caching normalTexture, so the restore steps put back the
 * localized image rather than the scene one. Unlike ZoomingGUIButtons, pressing changes only the
 * size, not the texture. A nonzero flag makes every mouse handler do nothing.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ZoomingGUINew : MonoBehaviour
{
    private Texture2D normalTexture;
    public int flag;
    /// <summary>
    /// Index into Language.finalButtonTextures; a null entry, or a value above
    /// Language.buttonsCount, keeps the scene texture.
    /// </summary>
    public int serial;
    private float ConstantPercentage;
    private float height;
    private float width;
    private float ActualHeight;
    private float ActualWidth;
    private float ActualX;
    private float ActualY;
    public AudioClip carEffect;

    public ZoomingGUINew()
    {
        ConstantPercentage = 5.5f;
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        if(serial <= Language.buttonsCount && Language.finalButtonTextures[serial]!=null)
            GetComponent<GUITexture>().texture = Language.finalButtonTextures[serial];
        normalTexture = (Texture2D)GetComponent<GUITexture>().texture;
        ActualHeight = GetComponent<GUITexture>().pixelInset.height;
        ActualWidth = GetComponent<GUITexture>().pixelInset.width;
        // Per-press shrink in pixels: a 200 by 80 inset loses 11 in width and 4.4 in height.
        height = GetComponent<GUITexture>().pixelInset.height*ConstantPercentage/100;
        width = GetComponent<GUITexture>().pixelInset.width*ConstantPercentage/100;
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
            Rect inset = GetComponent<GUITexture>().pixelInset;
            // Subtracts from the current inset, so it relies on OnMouseExit or OnMouseUpAsButton
            // restoring the recorded size between presses.
            inset.height = inset.height - height;
            inset.width = inset.width - width;
            // Recentres on the recorded origin: with width 200 shrunk to 189, x moves right by
            // 5.5, so the image shrinks around its middle.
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
