/*
 * Keeps the chosen UI language in PlayerPrefs as an int and maps it to a font, and
 * SetNormalLanguage derives a default from the device language.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 自定义的语言管理【与系统无关的】
/// </summary>
public class LanguageManager : SingleBase<LanguageManager>
{
    /// <summary>
    /// 国际化对应字体
    /// </summary>
    public static Dictionary<LanguageType, Font> DicFont = new Dictionary<LanguageType, Font>();

    public static LanguageType NowLanguage
    {
        // With no saved value the getter yields -1 cast to LanguageType, and every set writes
        // through to PlayerPrefs.
        get { return (LanguageType)PlayerPrefsTools.GetData("NowLanguage",-1); }
        set { PlayerPrefsTools.SetData("NowLanguage", (int)value); }
    }

    public static Font GetFont
    {
        // Indexes DicFont directly, so reading it before a font is added for the current language
        // throws KeyNotFoundException.
        get { return DicFont[NowLanguage]; }
    }


    public static void SetNormalLanguage()
    {

        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
                NowLanguage = LanguageType.Chinese;
                break;
            case SystemLanguage.ChineseSimplified:
                NowLanguage = LanguageType.Chinese;
                break;
            case SystemLanguage.ChineseTraditional:
                NowLanguage = LanguageType.Traditionalchinese;
                break;
            case SystemLanguage.English:
                NowLanguage = LanguageType.English;
                break;
            case SystemLanguage.French:
                NowLanguage = LanguageType.French;
                break;
            case SystemLanguage.German:
                NowLanguage = LanguageType.German;
                break;
            case SystemLanguage.Japanese:
                NowLanguage = LanguageType.Japanese;
                break;
            // Every system language not listed above, such as Spanish, falls back to English.
            default:
                NowLanguage = LanguageType.English;
                break;
        }
    }
}
