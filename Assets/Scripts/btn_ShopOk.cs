/*
 * Sets Shop.cashBoughtFlag to 1 on click, following the -1 written when a purchase starts and the
 * amount or 0 written when it ends.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class btn_ShopOk : MonoBehaviour
{
    private Texture2D normalTexture;

    public btn_ShopOk()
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
        Shop.cashBoughtFlag = 1;
    }

    public virtual void Main()
    {
    }
}
