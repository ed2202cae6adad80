/// <summary>
/// Gives a GUITexture button a pressed look by shrinking it about its centre while the mouse is
/// held and restoring it on release or exit. Start records the inset's original position and size
/// and the starting texture, and precomputes the shrink amounts as ConstantPercentage (5.5, set in
/// the constructor) percent of each dimension. OnMouseDown applies those amounts, and OnMouseExit
/// and OnMouseUpAsButton write the recorded values back, so Start must run before any mouse event.
/// </summary>
[System.Serializable]
public class ButtonPress : UnityEngine.MonoBehaviour
{
    private UnityEngine.Texture2D normalTexture;
    /// <summary>
    /// Read only in Start, so changing it after Start does not alter height and width.
    /// </summary>
    private float ConstantPercentage;
    /// <summary>
    /// Shrink amounts in pixels, not sizes: a 200 by 100 inset gives width 11 and height 5.5.
    /// </summary>
    private float height;
    private float width;
    /// <summary>
    /// The inset as it was at Start; every restore and the recentring in OnMouseDown go back to
    /// these.
    /// </summary>
    private float ActualHeight;
    private float ActualWidth;
    private float ActualX;
    private float ActualY;
    public ButtonPress()
    {
        ConstantPercentage = 5.5f;
    }
    public virtual void Awake()
    {
    }
    public virtual void Start()
    {
        normalTexture = this.GetComponent<UnityEngine.GUITexture>().texture as UnityEngine.Texture2D;
        ActualHeight = this.GetComponent<UnityEngine.GUITexture>().pixelInset.height;
        ActualWidth = this.GetComponent<UnityEngine.GUITexture>().pixelInset.width;
        height = this.GetComponent<UnityEngine.GUITexture>().pixelInset.height * ConstantPercentage / 100;
        width = this.GetComponent<UnityEngine.GUITexture>().pixelInset.width * ConstantPercentage / 100;
        ActualX = this.GetComponent<UnityEngine.GUITexture>().pixelInset.x;
        ActualY = this.GetComponent<UnityEngine.GUITexture>().pixelInset.y;
    }
    public virtual void OnMouseExit()
    {
        this.GetComponent<UnityEngine.GUITexture>().texture = normalTexture;
        // Rect is a struct, so pixelInset is read into a copy, changed and assigned back; editing
        // the returned value in place would not reach the component.
        UnityEngine.Rect heightInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        heightInset.height = ActualHeight;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = heightInset;
        UnityEngine.Rect widthInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        widthInset.width = ActualWidth;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = widthInset;
        UnityEngine.Rect xInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        xInset.x = ActualX;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = xInset;
        UnityEngine.Rect yInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        yInset.y = ActualY;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = yInset;
    }
    public virtual void OnMouseDown()
    {
        UnityEngine.Rect heightInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        // Subtracts from the current size, while x and y below are computed from the stored
        // originals.
        heightInset.height = this.GetComponent<UnityEngine.GUITexture>().pixelInset.height - height;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = heightInset;
        UnityEngine.Rect widthInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        widthInset.width = this.GetComponent<UnityEngine.GUITexture>().pixelInset.width - width;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = widthInset;
        UnityEngine.Rect xInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        // This reads the width written just above, so the order matters: a 200 by 100 inset at
        // (10, 20) becomes 189 wide with x = 10 + (200 - 189) / 2 = 15.5, and y becomes 20 + 5.5 /
        // 2 = 22.75.
        xInset.x = ActualX + (ActualWidth - this.GetComponent<UnityEngine.GUITexture>().pixelInset.width) / 2;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = xInset;
        UnityEngine.Rect yInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        yInset.y = ActualY + (ActualHeight - this.GetComponent<UnityEngine.GUITexture>().pixelInset.height) / 2;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = yInset;
    }
    public virtual void OnMouseUpAsButton()
    {
        // Same restore as OnMouseExit, so a completed click also returns the button to full size.
        this.GetComponent<UnityEngine.GUITexture>().texture = normalTexture;
        UnityEngine.Rect heightInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        heightInset.height = ActualHeight;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = heightInset;
        UnityEngine.Rect widthInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        widthInset.width = ActualWidth;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = widthInset;
        UnityEngine.Rect xInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        xInset.x = ActualX;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = xInset;
        UnityEngine.Rect yInset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        yInset.y = ActualY;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = yInset;
    }
    public virtual void Main() {}
}
