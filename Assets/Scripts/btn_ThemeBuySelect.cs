/// <summary>
/// Shows one theme button as locked or unlocked from the PlayerPrefs key
/// themeStatus_&lt;btnNumber&gt;, where 1 means unlocked, and swaps to a glow texture on hover.
/// Clicking an unlocked theme saves it as selectedTheme and loads the scene
/// GamePlay_&lt;btnNumber&gt;. Clicking a locked one hands the number to ThemeSelection to start a
/// purchase.
/// </summary>
[System.Serializable]
public class btn_ThemeBuySelect : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D normalTexture;
    public UnityEngine.Texture2D glowTexture;
    public UnityEngine.Texture2D lockNormalTexture;
    public UnityEngine.Texture2D lockGlowTexture;
    private UnityEngine.Texture2D targetNormalTexture;
    private UnityEngine.Texture2D targetGlowTexture;
    private int status;
    public UnityEngine.Transform hideBg;
    public int btnNumber;
    public virtual void Start()
    {
        hideBg.gameObject.SetActive(false);
        // GetInt returns 0 for a missing key, so a theme never saved counts as locked; {0:F0}
        // writes the int with no decimals, giving themeStatus_3 for button 3.
        status = UnityEngine.PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}", btnNumber));
        if (status == 1)
        {
            targetNormalTexture = normalTexture;
            targetGlowTexture = glowTexture;
        }
        else
        {
            targetNormalTexture = lockNormalTexture;
            targetGlowTexture = lockGlowTexture;
        }
        (this.GetComponent(typeof(UnityEngine.GUITexture)) as UnityEngine.GUITexture).texture = targetNormalTexture;
    }
    public virtual void Update()
    {
        // Polls the key so a purchase made elsewhere unlocks the button without a reload; here
        // status only moves from 0 to 1.
        if (status == 0 && UnityEngine.PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}", btnNumber)) == 1) status = 1;
        if (status == 1 && targetNormalTexture == lockNormalTexture)
        {
            targetNormalTexture = normalTexture;
            targetGlowTexture = glowTexture;
            this.GetComponent<UnityEngine.GUITexture>().texture = targetNormalTexture;
        }
    }
    public virtual void OnMouseUpAsButton()
    {
        if (UnityEngine.PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}", btnNumber), 0) == 1)
        {
            // hideBg stays hidden from Start until here, where it is shown just before the level
            // loads.
            hideBg.gameObject.SetActive(true);
            UnityEngine.PlayerPrefs.SetInt("selectedTheme", btnNumber);
            UnityEngine.Application.LoadLevel(string.Format("GamePlay_{0:F0}", btnNumber));
        }
        else
        {
            ThemeSelection.buyThemeFlag = 1;
            ThemeSelection.currentPurchase = btnNumber;
        }
    }
    public virtual void OnMouseEnter()
    {
        this.GetComponent<UnityEngine.GUITexture>().texture = targetGlowTexture;
    }
    public virtual void OnMouseExit()
    {
        this.GetComponent<UnityEngine.GUITexture>().texture = targetNormalTexture;
    }
    public virtual void Main() {}
}
