/*
 * Toggle button whose state is kept in PlayerPrefs under "option" plus btnNumber, so btnNumber 3
 * uses "option3". Start takes both images from Language.finalButtonTextures by serial1 and
 * serial2, replacing any set in the Inspector, and shows normalTexture when the stored value is 1
 * and lockNormalTexture otherwise. A click flips the stored value between 1 and 2 and the shown
 * image with it, then copies "option3" into MusicPlayingScipt.isMusicOn, so the music flag is
 * refreshed whichever option was clicked. Pressing shrinks the image by 5.5% around its centre
 * until release or exit.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class btn_Options : MonoBehaviour
{
    public Texture2D normalTexture;
    public Texture2D lockNormalTexture;
    /// <summary>
    /// Image shown at rest; OnMouseExit and OnMouseUpAsButton both reapply it, so it must always
    /// match the stored state.
    /// </summary>
    private Texture2D targetNormalTexture;
    private Texture2D targetGlowTexture;
    private int status;
    public int btnNumber;
    private float ConstantPercentage;
    private float height;
    private float width;
    private float ActualHeight;
    private float ActualWidth;
    private float ActualX;
    private float ActualY;
    public int serial1;
    public int serial2;

    public btn_Options()
    {
        ConstantPercentage = 5.5f;
    }

    public virtual void Start()
    {
        normalTexture = Language.finalButtonTextures[serial1];
        lockNormalTexture = Language.finalButtonTextures[serial2];
        ActualHeight = GetComponent<GUITexture>().pixelInset.height;
        ActualWidth = GetComponent<GUITexture>().pixelInset.width;
        height = GetComponent<GUITexture>().pixelInset.height*ConstantPercentage/100;
        width = GetComponent<GUITexture>().pixelInset.width*ConstantPercentage/100;
        ActualX = GetComponent<GUITexture>().pixelInset.x;
        ActualY = GetComponent<GUITexture>().pixelInset.y;
        // A key that was never written reads as 0, which shows the locked image.
        status = PlayerPrefs.GetInt(string.Format("option{0:F0}", btnNumber));
        if(status==1)
            targetNormalTexture = normalTexture;
        else
            targetNormalTexture = lockNormalTexture;
        GetComponent<GUITexture>().texture = targetNormalTexture;
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseDown()
    {
        Rect inset = GetComponent<GUITexture>().pixelInset;
        inset.height = inset.height - height;
        inset.width = inset.width - width;
        // Keeps the shrunken image centred: a 100-wide inset loses 5.5 and x moves right by 2.75.
        inset.x = ActualX + (ActualWidth - inset.width)/2;
        inset.y = ActualY + (ActualHeight - inset.height)/2;
        GetComponent<GUITexture>().pixelInset = inset;
    }

    public virtual void OnMouseEnter()
    {
    }

    public virtual void OnMouseExit()
    {
        GetComponent<GUITexture>().texture = targetNormalTexture;
        Rect inset = GetComponent<GUITexture>().pixelInset;
        inset.height = ActualHeight;
        inset.width = ActualWidth;
        inset.x = ActualX;
        inset.y = ActualY;
        GetComponent<GUITexture>().pixelInset = inset;
    }

    public virtual void OnMouseUpAsButton()
    {
        // Only 1 and 2 are toggled; any other value, including 0 for a key never written, leaves
        // both the preference and the image unchanged.
        if(PlayerPrefs.GetInt(string.Format("option{0:F0}", btnNumber))==1)
        {
            PlayerPrefs.SetInt(string.Format("option{0:F0}", btnNumber), 2);
            targetNormalTexture = lockNormalTexture;
        }
        else
            if(PlayerPrefs.GetInt(string.Format("option{0:F0}", btnNumber))==2)
            {
                PlayerPrefs.SetInt(string.Format("option{0:F0}", btnNumber), 1);
                targetNormalTexture = normalTexture;
            }
        // Runs after the toggle, so the music flag sees the value just written when this is the
        // option 3 button.
        MusicPlayingScipt.isMusicOn=PlayerPrefs.GetInt("option3");
        GetComponent<GUITexture>().texture = targetNormalTexture;
        Rect inset = GetComponent<GUITexture>().pixelInset;
        inset.height = ActualHeight;
        inset.width = ActualWidth;
        inset.x = ActualX;
        inset.y = ActualY;
        GetComponent<GUITexture>().pixelInset = inset;
    }

    public virtual void Main()
    {
    }
}
