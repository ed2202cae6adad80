/// <summary>
/// Steps the shown vehicle forward by one on release and stops at totalVehicles, so with 5 vehicles
/// a press at 5 changes nothing.
/// </summary>
[System.Serializable]
public class btn_VehicleNext : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnMouseUpAsButton()
    {
        if (VehicleDisplayRotation.targetDisplayedCar < VehicleDisplayRotation.totalVehicles) VehicleDisplayRotation.targetDisplayedCar++;
    }
    public virtual void Main() {}
}
