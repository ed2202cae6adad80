/// <summary>
/// Releasing a click over this button sets VehicleDisplayRotation.buyVehicleFlag to 4, while the
/// alert and confirm buttons write 1 and 3 to the same field.
/// </summary>
[System.Serializable]
public class btn_VehicleBuyCancel : UnityEngine.MonoBehaviour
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
        VehicleDisplayRotation.buyVehicleFlag = 4;
    }
    public virtual void Main() {}
}
