/*
 * Writes 1 into the static ThemeSelection.navigate when a click is released over this object.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_ThemeBack : MonoBehaviour
{
    public btn_ThemeBack()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        ThemeSelection.navigate = 1;
    }

    public virtual void Main()
    {
    }
}
