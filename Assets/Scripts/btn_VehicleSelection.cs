/// <summary>
/// Drives one button of the vehicle screen, with its behaviour chosen by btnType and its slot given
/// by btnNumber, all through static state on VehicleDisplayRotation. Type 1 buttons set
/// currentSelectedItem, and types 2, 3 and 4 show themselves only while currentSelectedItem equals
/// their own type, so type 1 buttons numbered 2 to 4 switch between those groups. Types 2 and 3
/// write selectedColour and selectedTyre and mark owned items from PlayerPrefs, and type 4 follows
/// upgradePrice and writes selectedUpgrade. Start builds and hides an AKLabel price tag where
/// needed, and Update then toggles it each frame.
/// </summary>
[System.Serializable]
public class btn_VehicleSelection : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// 1 sets currentSelectedItem, 2 is paint, 3 is tyre and 4 is upgrade; btnNumber is both the
    /// index into the price arrays and the value written on click.
    /// </summary>
    public int btnType;
    public int btnNumber;
    /// <summary>
    /// Captured after the Language swap in Start; Update compares the current texture against it
    /// and glowTexture.
    /// </summary>
    private UnityEngine.Texture2D normalTexture;
    public UnityEngine.Transform labelPrefab;
    public UnityEngine.Texture2D glowTexture;
    private AKLabel priceLabel;
    /// <summary>
    /// The last upgradePrice seen, where -1 means none is offered; clicks are ignored while it is
    /// -1.
    /// </summary>
    private int upgradePriceLocal;
    public int serial;
    public virtual void Start()
    {
        // Type 1 and 4 buttons take a localized texture from Language.finalButtonTextures[serial]
        // first, so normalTexture captures the localized one.
        if (btnType == 1 || btnType == 4) this.GetComponent<UnityEngine.GUITexture>().texture = Language.finalButtonTextures[serial];
        normalTexture = this.GetComponent<UnityEngine.GUITexture>().texture as UnityEngine.Texture2D;
        // Scales a size-20 font by screen height using integer arithmetic: at 1080 rows, 20 * 1080
        // / 640 = 33.
        var fontSize = 20 * UnityEngine.Screen.height / 640;
        if (btnType == 2 && btnNumber >= 4)
        {
            // The position is measured from the screen centre: on a 1280-wide screen, an inset at
            // x 100 and width 200 gives 100 + 110 - 640 = -430. Only buttons numbered 4 and up get
            // a paint price label.
            priceLabel = new AKLabel(labelPrefab, new UnityEngine.Vector3(this.GetComponent<UnityEngine.GUITexture>().pixelInset.x + this.GetComponent<UnityEngine.GUITexture>().pixelInset.width * 0.55f - UnityEngine.Screen.width / 2f,
                                                                          this.GetComponent<UnityEngine.GUITexture>().pixelInset.y + this.GetComponent<UnityEngine.GUITexture>().pixelInset.height * 0.89f - UnityEngine.Screen.height / 2f, 3), string.Format("{0:F0}", VehicleDisplayRotation.paintPrice[btnNumber]), fontSize);
            priceLabel.setAnchor(UnityEngine.TextAnchor.UpperCenter);
            priceLabel.setAlignment(UnityEngine.TextAlignment.Left);
            priceLabel.setColor(UnityEngine.Color.black);
        }
        if (btnType == 3 && btnNumber >= 4)
        {
            // Tyre labels sit higher, at 99 percent of the button height instead of 89.
            priceLabel = new AKLabel(labelPrefab, new UnityEngine.Vector3(this.GetComponent<UnityEngine.GUITexture>().pixelInset.x + this.GetComponent<UnityEngine.GUITexture>().pixelInset.width * 0.55f - UnityEngine.Screen.width / 2f,
                                                                          this.GetComponent<UnityEngine.GUITexture>().pixelInset.y + this.GetComponent<UnityEngine.GUITexture>().pixelInset.height * 0.99f - UnityEngine.Screen.height / 2f, 3), string.Format("{0:F0}", VehicleDisplayRotation.tyrePrice[btnNumber]), fontSize);
            priceLabel.setAnchor(UnityEngine.TextAnchor.UpperCenter);
            priceLabel.setAlignment(UnityEngine.TextAlignment.Left);
            priceLabel.setColor(UnityEngine.Color.black);
        }
        if (btnType == 4)
        {
            // Every upgrade button gets a label; upgradePriceLocal starts at 0, so the first
            // Update fills in the label unless the price is already 0.
            priceLabel = new AKLabel(labelPrefab, new UnityEngine.Vector3(this.GetComponent<UnityEngine.GUITexture>().pixelInset.x + this.GetComponent<UnityEngine.GUITexture>().pixelInset.width * 0.48f - UnityEngine.Screen.width / 2f,
                                                                          this.GetComponent<UnityEngine.GUITexture>().pixelInset.y + this.GetComponent<UnityEngine.GUITexture>().pixelInset.height * 0.26f - UnityEngine.Screen.height / 2f, 3), string.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[btnNumber]), fontSize);
            priceLabel.setAnchor(UnityEngine.TextAnchor.MiddleLeft);
            priceLabel.setAlignment(UnityEngine.TextAlignment.Left);
            upgradePriceLocal = 0;
        }
        // All labels start hidden, and Update decides when to show them.
        if (priceLabel != null) priceLabel.setActive(false);
    }
    public virtual void Update()
    {
        if (btnType == 1)
        {
            // Type 1 glows while its number is the selected item and goes back to normalTexture
            // otherwise.
            if (VehicleDisplayRotation.currentSelectedItem == btnNumber && this.GetComponent<UnityEngine.GUITexture>().texture != glowTexture) this.GetComponent<UnityEngine.GUITexture>().texture = glowTexture;
            if (VehicleDisplayRotation.currentSelectedItem != btnNumber && this.GetComponent<UnityEngine.GUITexture>().texture != normalTexture) this.GetComponent<UnityEngine.GUITexture>().texture = normalTexture;
        }
        if (btnType == 2 || btnType == 3 || btnType == 4)
        {
            // Types 2 to 4 are visible only while currentSelectedItem equals their type.
            if (VehicleDisplayRotation.currentSelectedItem == btnType && this.GetComponent<UnityEngine.GUITexture>().enabled == false) this.GetComponent<UnityEngine.GUITexture>().enabled = true;
            if (VehicleDisplayRotation.currentSelectedItem != btnType && this.GetComponent<UnityEngine.GUITexture>().enabled == true) this.GetComponent<UnityEngine.GUITexture>().enabled = false;
            // Moves the shared colourBorderPosition to the lower-left corner of the visible paint
            // button that matches targetTexture on currentUpperTransform's VehicleTextureLinks;
            // the next statement does the same for tyres.
            if (VehicleDisplayRotation.currentSelectedItem == 2 && (VehicleDisplayRotation.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks)) as VehicleTextureLinks).targetTexture == btnNumber && this.GetComponent<UnityEngine.GUITexture>().enabled == true)
                VehicleDisplayRotation.colourBorderPosition = new UnityEngine.Vector2(this.GetComponent<UnityEngine.GUITexture>().pixelInset.x, this.GetComponent<UnityEngine.GUITexture>().pixelInset.y);
            if (VehicleDisplayRotation.currentSelectedItem == 3 && (VehicleDisplayRotation.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks)) as VehicleTextureLinks).targetTyre == btnNumber && this.GetComponent<UnityEngine.GUITexture>().enabled == true)
                VehicleDisplayRotation.colourBorderPosition = new UnityEngine.Vector2(this.GetComponent<UnityEngine.GUITexture>().pixelInset.x, this.GetComponent<UnityEngine.GUITexture>().pixelInset.y);
            // Labels stay hidden whenever featuresVisible is false.
            if (priceLabel != null)
                if (!VehicleDisplayRotation.featuresVisible)
                {
                    if (priceLabel.self.gameObject.activeSelf == true) priceLabel.setActive(false);
                }
                else
                {
                    if (btnType == 2 || btnType == 3)
                    {
                        // Paint and tyre buttons use glowTexture for items whose status is 0, so
                        // the price shows only on visible, unbought items. The check reads the
                        // texture from the previous frame, because the status update comes later
                        // in Update.
                        if (this.GetComponent<UnityEngine.GUITexture>().enabled == true && this.GetComponent<UnityEngine.GUITexture>().texture == glowTexture && priceLabel.self.gameObject.activeSelf == false) priceLabel.setActive(true);
                        if (this.GetComponent<UnityEngine.GUITexture>().enabled == false || this.GetComponent<UnityEngine.GUITexture>().texture == normalTexture)
                            if (priceLabel.self.gameObject.activeSelf == true) priceLabel.setActive(false);
                    }
                    if (btnType == 4)
                    {
                        // An upgrade label shows while the button is not glowing, and the button
                        // glows when upgradePrice was -1.
                        if (this.GetComponent<UnityEngine.GUITexture>().enabled == true && this.GetComponent<UnityEngine.GUITexture>().texture != glowTexture && priceLabel.self.gameObject.activeSelf == false) priceLabel.setActive(true);
                        if (this.GetComponent<UnityEngine.GUITexture>().enabled == false && priceLabel.self.gameObject.activeSelf == true) priceLabel.setActive(false);
                    }
                }
        }
        if (btnType == 2)
        {
            // Reads paintStatus<car>_<button>, for example paintStatus2_5; a missing key reads 0,
            // so unbought paint glows.
            if (UnityEngine.PlayerPrefs.GetInt(string.Format("paintStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, btnNumber)) == 0 && this.GetComponent<UnityEngine.GUITexture>().texture != glowTexture) this.GetComponent<UnityEngine.GUITexture>().texture = glowTexture;
            if (UnityEngine.PlayerPrefs.GetInt(string.Format("paintStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, btnNumber)) == 1 && this.GetComponent<UnityEngine.GUITexture>().texture != normalTexture) this.GetComponent<UnityEngine.GUITexture>().texture = normalTexture;;
        }
        if (btnType == 3)
        {
            if (UnityEngine.PlayerPrefs.GetInt(string.Format("tyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, btnNumber)) == 0 && this.GetComponent<UnityEngine.GUITexture>().texture != glowTexture) this.GetComponent<UnityEngine.GUITexture>().texture = glowTexture;
            if (UnityEngine.PlayerPrefs.GetInt(string.Format("tyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, btnNumber)) == 1 && this.GetComponent<UnityEngine.GUITexture>().texture != normalTexture) this.GetComponent<UnityEngine.GUITexture>().texture = normalTexture;
        }
        if (btnType == 4)
        {
            // Acts only when the price changes, so the label text and the ZoomingGUINew flag are
            // set once per change and not every frame.
            if (upgradePriceLocal != VehicleDisplayRotation.upgradePrice[btnNumber])
            {
                upgradePriceLocal = VehicleDisplayRotation.upgradePrice[btnNumber];
                // A price of -1 sets the flag to 1, shows the glow texture and hides the label;
                // any other price sets the flag to 0 and shows the new text.
                if (upgradePriceLocal != -1)
                {
                    priceLabel.setString(string.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[btnNumber]));
                    (this.GetComponent(typeof(ZoomingGUINew)) as ZoomingGUINew).flag = 0;
                    this.GetComponent<UnityEngine.GUITexture>().texture = normalTexture;
                }
                else
                {
                    (this.GetComponent(typeof(ZoomingGUINew)) as ZoomingGUINew).flag = 1;
                    this.GetComponent<UnityEngine.GUITexture>().texture = glowTexture;
                    priceLabel.setActive(false);
                }
            }
        }
    }
    public virtual void OnMouseDown()
    {
        // Selections are written on press, not on release, and type 4 does nothing here.
        if (btnType == 1) VehicleDisplayRotation.currentSelectedItem = btnNumber;
        if (btnType == 2) VehicleDisplayRotation.selectedColour = btnNumber;
        if (btnType == 3) VehicleDisplayRotation.selectedTyre = btnNumber;
    }
    public virtual void OnMouseUpAsButton()
    {
        // An upgrade is selected only on a completed click and only while a price is offered.
        if (btnType == 4 && upgradePriceLocal != -1) VehicleDisplayRotation.selectedUpgrade = btnNumber;
    }
    public virtual void Main() {}
}
