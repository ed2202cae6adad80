/*
 * Spins the object continuously, scaling rotationAmount so each component means degrees per frame
 * at 60 fps.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateContinuosBy : MonoBehaviour
{
    public Vector3 rotationAmount;

    public virtual void Update()
    {
        transform.Rotate(rotationAmount.x * Time.deltaTime * 60f, rotationAmount.y * Time.deltaTime * 60f, rotationAmount.z * Time.deltaTime * 60f);
    }
}
