/// <summary>
/// Releasing a click over this button sets VehicleDisplayRotation.navigate to 3; Awake stores the
/// GUITexture's starting texture.
/// </summary>
[System.Serializable]
public class btn_VehicleDisplayShop : UnityEngine.MonoBehaviour
{
    private UnityEngine.Texture2D normalTexture;
    public virtual void Awake()
    {
        normalTexture = this.GetComponent<UnityEngine.GUITexture>().texture as UnityEngine.Texture2D;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnMouseUpAsButton()
    {
        // navigate is shared with the back and play buttons, which write 1 and 2.
        VehicleDisplayRotation.navigate = 3;
    }
    public virtual void Main() {}
}
