/// <summary>
/// Releasing a click over this button sets VehicleDisplayRotation.navigate to 2.
/// </summary>
[System.Serializable]
public class btn_VehiclePlay : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnMouseUpAsButton()
    {
        VehicleDisplayRotation.navigate = 2;
    }
    public virtual void Main() {}
}
