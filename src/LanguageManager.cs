using UnityEngine;

/// <summary>
/// The multi-language manager (ValueTextLanguage). The language is the device's; it does not change
/// at run time.
/// </summary>
public class LanguageManager
{
    /// <summary>
    /// 是否允许运行时切换语言
    /// </summary>
    public static bool m_canChange = false;

    /// <summary>
    /// The current language: the system language, Chinese when it is unknown.
    /// </summary>
    public SystemLanguage getLanguage()
    {
        SystemLanguage language = Application.systemLanguage;
        if (language == SystemLanguage.Unknown)
        {
            return SystemLanguage.ChineseSimplified;
        }
        return language;
    }
}
