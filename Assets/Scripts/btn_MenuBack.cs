/*
 * Closes the language page and resets Language.currentLanguage and targetLanguage to the saved
 * "mylanguage" preference (0 if none was saved), undoing the -1 that btn_MenuLanguage writes when
 * it opens the page.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_MenuBack : MonoBehaviour
{
    public Transform languagePage;

    public btn_MenuBack()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        Language.currentLanguage = PlayerPrefs.GetInt("mylanguage");
        Language.targetLanguage = PlayerPrefs.GetInt("mylanguage");
        languagePage.gameObject.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
