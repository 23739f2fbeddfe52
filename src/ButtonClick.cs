/*
 * Toggles the saved "lang" preference between "zh" and "en", treating any other or missing value
 * as a switch to "zh", then applies it through LocalizationManager.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonClick : MonoBehaviour
{

    public void onChangeLangClick()
    {
        string lang = PlayerPrefs.GetString("lang");
        if (lang.Equals("zh"))
        {
            lang = "en";
        }
        else if (lang.Equals("en"))
        {
            lang = "zh";
        }
        else
        {
            lang = "zh";
        }
        PlayerPrefs.SetString("lang", lang);
        LocalizationManager.GetInstance.setLang(lang);
    }

}
