/*
 * A two-state button that swaps its texture with heldTexture on every click. For button number 1,
 * it saves its state to the tilt_or_touch preference, storing 0 when on and 1 when off. OnStart
 * clears the inherited button fields and loads the saved state. If that state is off, it swaps the
 * textures once so the image matches.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonToggle : ButtonListener
{
    public int buttonNumber;
    public bool isOn = true;
    private Texture tempTexture;

    public override void OnStart()
    {
        buttonEnter = null;
        buttonDown = null;
        buttonHold = null;
        buttonClicked = null;
        buttonUp = null;
        buttonExit = null;

        switch (buttonNumber)
        {
            case 1:
                isOn = (PlayerPrefs.GetInt("tilt_or_touch") == 0);
                break;
            default:
                break;
        }

        if (!isOn)
        {
            // Swapping rather than overwriting keeps both textures, so each click can swap them
            // back.
            tempTexture = rawImageComponent.texture;
            rawImageComponent.texture = heldTexture;
            heldTexture = tempTexture;
        }
    }

    public override void OnButtonClicked()
    {
        respondToButtonClick();
    }

    public virtual void respondToButtonClick()
    {
        bool onState = true;

        tempTexture = rawImageComponent.texture;
        rawImageComponent.texture = heldTexture;
        heldTexture = tempTexture;

        isOn = !isOn;

        switch (buttonNumber)
        {
            case 1:
                // For example, turning off sets isOn to false and saves 1; the next OnStart reads
                // 1 and starts off.
                if (isOn == onState)
                {
                    PlayerPrefs.SetInt("tilt_or_touch", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("tilt_or_touch", 1);
                    break;
                }
                break;
            default:
                break;
        }
    }

    public ButtonToggle()
    {
    }
}
