/// <summary>
/// Puts a randomly picked body texture and tyre texture on a vehicle: Start chooses one-based
/// indices, and Update assigns them only when a target differs from the current value.
/// </summary>
[System.Serializable]
public class Links : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform actualBody;
    public UnityEngine.Transform shadow;
    public UnityEngine.Transform wheels;
    public UnityEngine.Texture[] textures;
    public UnityEngine.Texture[] tyres;
    public int targetTexture;
    public int currentTexture;
    public int targetTyre;
    public int currentTyre;
    public int vehiclenumber;
    public virtual void Start()
    {
        // Random.Range with ints excludes the upper bound, so this gives 1..Length, the one-based
        // numbers that Update reads with index-1 below.
        targetTexture = UnityEngine.Random.Range(1, textures.Length + 1);
        targetTyre = UnityEngine.Random.Range(1, tyres.Length + 1);
    }
    public virtual void Update()
    {
        // While actualBody has no Renderer nothing is applied, and the targets stay pending.
        if (actualBody.GetComponent<UnityEngine.Renderer>() != null)
        {
            // currentTexture starts at 0, so the first Update after Start applies the picked
            // texture, and a later change to targetTexture swaps it again.
            if (currentTexture != targetTexture)
            {
                currentTexture = targetTexture;
                actualBody.GetComponent<UnityEngine.Renderer>().material.mainTexture = textures[currentTexture - 1];
            }
            if (currentTyre != targetTyre)
            {
                currentTyre = targetTyre;
                // Every direct child of wheels gets the same tyre texture.
                var wheelIndex = 0; while (wheelIndex < wheels.childCount) { {
                        wheels.GetChild(wheelIndex).GetComponent<UnityEngine.Renderer>().material.mainTexture = tyres[currentTyre - 1];
                    }; wheelIndex = wheelIndex + 1; }
            }
        }
    }
    public virtual void Main() {}
}
