/*
 * Pause button: a click shows an interstitial ad through JCBridge, sets Monitor.isPaused to 1, and
 * shows the alert with its three buttons, all of which Start hides; btn_ResumeGame reverses both
 * the flag and the visibility.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;

[Serializable]
public class btn_PauseGame : MonoBehaviour
{
    public GUITexture alert;
    public GUITexture btn1;
    public GUITexture btn2;
    public GUITexture btn3;

    public btn_PauseGame()
    {
    }

    public virtual void Start()
    {
        alert.enabled = false;
        btn1.enabled = false;
        btn2.enabled = false;
        btn3.enabled = false;
    }

    public virtual void Update()
    {
        // Once GamePlay.gameOver is 1 the object deactivates itself, which stops this Update and
        // any further clicks.
        if(GamePlay.gameOver==1)
        {
            transform.gameObject.SetActive(false);
        }
    }

    public virtual void OnMouseUpAsButton()
    {
        JCBridge.LaunchAdInterstitial();
        Monitor.isPaused = 1;
        alert.enabled = true;
        btn1.enabled = true;
        btn2.enabled = true;
        btn3.enabled = true;
    }

    public virtual void Main()
    {
    }
}
