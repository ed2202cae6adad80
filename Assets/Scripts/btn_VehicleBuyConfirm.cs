/// <summary>
/// Releasing a click over this button sets VehicleDisplayRotation.buyVehicleFlag to 3.
/// </summary>
[System.Serializable]
public class btn_VehicleBuyConfirm : UnityEngine.MonoBehaviour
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
        // The flag is a shared static, so whichever buy button is released last decides its value.
        VehicleDisplayRotation.buyVehicleFlag = 3;
    }
    public virtual void Main() {}
}
