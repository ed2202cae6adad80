/// <summary>
/// Steps the shown vehicle back by one on release and never goes below 1, the lowest one-based
/// vehicle number.
/// </summary>
[System.Serializable]
public class btn_VehiclePrev : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnMouseUpAsButton()
    {
        if (VehicleDisplayRotation.targetDisplayedCar > 1) VehicleDisplayRotation.targetDisplayedCar--;
    }
    public virtual void Main() {}
}
