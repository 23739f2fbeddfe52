/*
 * Lazily created translation table: the constructor reads the zh and en text assets from Resources
 * into two dictionaries. GetValue answers from the Chinese one when language is "zh" and from the
 * English one for any other value.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager
{
    private static LocalizationManager _instance;
    private const string chinese = "zh";
    private const string english = "en";
    public string language = chinese;
    private Dictionary<string, string> chineseDic = new Dictionary<string, string>();
    private Dictionary<string, string> englishDic = new Dictionary<string, string>();
    public LocalizationManager()
    {
        TextAsset text = Resources.Load<TextAsset>(chinese);
        var file = text.text;
        // Each non-empty line must be key=value. "title=Race" yields key "title" and value "Race";
        // text after a second '=' is dropped, a line with no '=' throws, and a repeated key makes
        // Add throw. With CRLF files the '\r' stays at the end of each value.
        var contents = file.Split('\n');
        foreach (var content in contents)
        {
            if (string.IsNullOrEmpty(content))
            {
                continue;
            }
            var keyValue = content.Split('=');
            chineseDic.Add(keyValue[0], keyValue[1]);
        }

        TextAsset text2 = Resources.Load<TextAsset>(english);
        var file2 = text2.text;
        var contents2 = file2.Split('\n');
        foreach (var content in contents2)
        {
            if (string.IsNullOrEmpty(content))
            {
                continue;
            }
            var keyValue = content.Split('=');
            englishDic.Add(keyValue[0], keyValue[1]);
        }
    }

    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
                // The first access always writes "zh" before reading it back, so a language saved
                // by an earlier run is replaced with Chinese.
                PlayerPrefs.SetString("lang", chinese);
                _instance.setLang(PlayerPrefs.GetString("lang"));
            }
            return _instance;
        }
    }

    public void setLang(string lan)
    {
        language = lan;
        PlayerPrefs.SetString("lang", lan);
    }

    public string GetValue(string key)
    {
        if (language == chinese)
        {
            if (!chineseDic.ContainsKey(key))
            {
                // Missing keys give null rather than throwing.
                return null;
            }
            string str = null;
            chineseDic.TryGetValue(key, out str);
            return str;
        }
        else
        {
            if (!englishDic.ContainsKey(key))
            {
                return null;
            }
            string str = null;
            englishDic.TryGetValue(key, out str);
            return str;
        }
    }
}
