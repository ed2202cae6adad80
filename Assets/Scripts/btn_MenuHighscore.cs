/*
 * Opens the leaderboards through JCBridge.LaunchLeaderboards when a click is released over this
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_MenuHighscore : MonoBehaviour
{
    public btn_MenuHighscore()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        JCBridge.LaunchLeaderboards();
    }

    public virtual void Main()
    {
    }
}
