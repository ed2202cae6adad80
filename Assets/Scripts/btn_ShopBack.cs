/*
 * Writes 1 into the static Shop.navigate on click; btn_ShopPlay writes 2 into the same field.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_ShopBack : MonoBehaviour
{
    public btn_ShopBack()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        Shop.navigate = 1;
    }

    public virtual void Main()
    {
    }
}
