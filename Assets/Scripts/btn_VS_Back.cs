/// <summary>
/// Releasing a click over this button sets VehicleDisplayRotation.navigate to 1.
/// </summary>
[System.Serializable]
public class btn_VS_Back : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void OnMouseUpAsButton()
    {
        VehicleDisplayRotation.navigate = 1;
    }
    public virtual void Main() {}
}
