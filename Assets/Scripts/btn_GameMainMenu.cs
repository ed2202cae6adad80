/*
 * Loads the scene named "Menu" when a click is released over this object.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_GameMainMenu : MonoBehaviour
{
    public btn_GameMainMenu()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        Application.LoadLevel("Menu");
    }

    public virtual void Main()
    {
    }
}
