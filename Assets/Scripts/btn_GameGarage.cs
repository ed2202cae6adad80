/*
 * Loads the scene named "VehicleSelection" when a click is released over this object.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_GameGarage : MonoBehaviour
{
    public btn_GameGarage()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        Application.LoadLevel("VehicleSelection");
    }

    public virtual void Main()
    {
    }
}
