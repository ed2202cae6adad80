/*
 * Writes 1 into the static Options.navigate when a click is released over this object.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_OptionsBack : MonoBehaviour
{
    public btn_OptionsBack()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        Options.navigate = 1;
    }

    public virtual void Main()
    {
    }
}
