/// <summary>
/// Releasing a click over this button sets VehicleDisplayRotation.buyVehicleFlag to 1; its Start
/// and Update are empty.
/// </summary>
[System.Serializable]
public class btn_VehicleBuyAlert : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnMouseUpAsButton()
    {
        VehicleDisplayRotation.buyVehicleFlag = 1;
    }
    public virtual void Main() {}
}
