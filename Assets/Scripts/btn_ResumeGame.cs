/*
 * Resume button: a click sets Monitor.isPaused back to 0 and hides the alert and the three buttons
 * that btn_PauseGame showed, reversing that click.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;

[Serializable]
public class btn_ResumeGame : MonoBehaviour
{
    public GUITexture alert;
    public GUITexture btn1;
    public GUITexture btn2;
    public GUITexture btn3;

    public btn_ResumeGame()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        Monitor.isPaused = 0;
        alert.enabled = false;
        btn1.enabled = false;
        btn2.enabled = false;
        btn3.enabled = false;
    }

    public virtual void Main()
    {
    }
}
