/*
 * Writes 2 into the static Shop.navigate on click; btn_ShopBack writes 1 into the same field.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_ShopPlay : MonoBehaviour
{
    public btn_ShopPlay()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        Shop.navigate = 2;
    }

    public virtual void Main()
    {
    }
}
