/*
 * Sets ThemeSelection.buyThemeFlag to 0 on click; btn_ThemeBuyConfirm sets the same flag to 2.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class btn_ThemeBuyCancel : MonoBehaviour
{
    private Texture2D normalTexture;

    public btn_ThemeBuyCancel()
    {
    }

    public virtual void Awake()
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
        ThemeSelection.buyThemeFlag = 0;
    }

    public virtual void Main()
    {
    }
}
