/// <summary>
/// Releasing a click over this button sets the static ThemeSelection.navigate to 3; its other
/// methods do nothing.
/// </summary>
[System.Serializable]
public class btn_ThemeDisplayShop : UnityEngine.MonoBehaviour
{
    private UnityEngine.Texture2D normalTexture;
    public virtual void Awake()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnMouseUpAsButton()
    {
        ThemeSelection.navigate = 3;
    }
    public virtual void Main() {}
}
