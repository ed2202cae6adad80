/*
 * Sets ThemeSelection.buyThemeFlag to 2 on click, the confirming counterpart to the 0 that
 * btn_ThemeBuyCancel writes. It also restores the texture this object had at Awake.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class btn_ThemeBuyConfirm : MonoBehaviour
{
    private Texture2D normalTexture;

    public btn_ThemeBuyConfirm()
    {
    }

    public virtual void Awake()
    {
        normalTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        GetComponent<GUITexture>().texture = normalTexture;
        ThemeSelection.buyThemeFlag = 2;
    }

    public virtual void Main()
    {
    }
}
