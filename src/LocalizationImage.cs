/*
 * Shows the zh or en sprite on this object's Image for LocalizationManager's current language.
 * Start sets it, and Update refreshes it only when the language changes; any other language value
 * keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationImage : MonoBehaviour
{
    public Sprite zh, en;
    public string key = string.Empty;

    // Use this for initialization
    void Start()
    {
        key = LocalizationManager.GetInstance.language;
        if (key == "zh")
        {
            GetComponent<Image>().sprite = zh;
        }
        if (key == "en")
        {
            GetComponent<Image>().sprite = en;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // key remembers the last applied language, so unchanged frames return before any
        // GetComponent call.
        if (key == LocalizationManager.GetInstance.language)
        {
            return;
        }
        else
        {
            key = LocalizationManager.GetInstance.language;
        }
        if (key == "zh")
        {
            GetComponent<Image>().sprite = zh;
        }
        if (key == "en")
        {
            GetComponent<Image>().sprite = en;
        }
    }
}
