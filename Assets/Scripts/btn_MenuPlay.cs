/*
 * Writes 1 into the static Menu_My.navigate on click; btn_MenuOptions writes 2 into the same
 * field.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_MenuPlay : MonoBehaviour
{
    public btn_MenuPlay()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        Menu_My.navigate = 1;
    }

    public virtual void Main()
    {
    }
}
