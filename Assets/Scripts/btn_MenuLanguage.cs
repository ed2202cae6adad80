/*
 * Hides languagePage at Start and shows it on click, first setting Language.currentLanguage and
 * targetLanguage to -1; btn_MenuBack restores both from PlayerPrefs and hides the page again.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_MenuLanguage : MonoBehaviour
{
    public Transform languagePage;

    public btn_MenuLanguage()
    {
    }

    public virtual void Start()
    {
        languagePage.gameObject.SetActive(false);
    }

    public virtual void OnMouseUpAsButton()
    {
        Language.currentLanguage = -1;
        Language.targetLanguage = -1;
        languagePage.gameObject.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
