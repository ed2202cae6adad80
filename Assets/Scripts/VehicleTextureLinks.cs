/// <summary>
/// Keeps a vehicle's body and wheel textures, and a reflection copy of each, in step with
/// targetTexture and targetTyre. Both are one-based indices into textures and tyres, and other
/// scripts may change them.
/// </summary>
[System.Serializable]
public class VehicleTextureLinks : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform reflection;
    public UnityEngine.Transform reflectionWheels;
    public UnityEngine.Transform wheels;
    public UnityEngine.Texture[] textures;
    public UnityEngine.Texture[] tyres;
    public int targetTexture;
    public int currentTexture;
    public int targetTyre;
    public int currentTyre;
    public virtual void Awake()
    {
        // Starting the targets at 1 while the current values are 0 makes the first Update apply
        // the first texture and tyre.
        targetTexture = 1;
        targetTyre = 1;
    }
    public virtual void Update()
    {
        if (currentTexture != targetTexture)
        {
            currentTexture = targetTexture;
            (this.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.mainTexture = textures[currentTexture - 1];
            (reflection.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.mainTexture = textures[currentTexture - 1];
        }
        if (currentTyre != targetTyre)
        {
            currentTyre = targetTyre;
            // Loops over the children of wheels and uses the same index on reflectionWheels, so
            // the reflection needs at least as many children.
            var wheelIndex = 0; while (wheelIndex < wheels.childCount) { {
                    wheels.GetChild(wheelIndex).GetComponent<UnityEngine.Renderer>().material.mainTexture = tyres[currentTyre - 1];
                    reflectionWheels.GetChild(wheelIndex).GetComponent<UnityEngine.Renderer>().material.mainTexture = tyres[currentTyre - 1];
                }; wheelIndex = wheelIndex + 1; }
        }
    }
    public virtual void Main() {}
}
