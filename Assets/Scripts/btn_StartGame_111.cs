/*
 * Loads the gameplay scene for the saved theme, named "GamePlay_" plus the "selectedTheme"
 * preference with 1 as the default, so theme 3 loads "GamePlay_3". It does this on a click or when
 * the "Jump" input button is released.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_StartGame_111 : MonoBehaviour
{
    public Texture2D glowTexture;

    public btn_StartGame_111()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetButtonUp("Jump"))
            Application.LoadLevel(string.Format("GamePlay_{0:F0}", PlayerPrefs.GetInt("selectedTheme", 1)));
    }

    public virtual void OnMouseUpAsButton()
    {
        Application.LoadLevel(string.Format("GamePlay_{0:F0}", PlayerPrefs.GetInt("selectedTheme", 1)));
    }

    public virtual void Main()
    {
    }
}
