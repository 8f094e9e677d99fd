/*
 * Fills a Text with a per-language template, putting Value where the braces are. Start caches the
 * Text and applies the template for the LanguageManager's language, and SetValue stores a new
 * Value and applies the template again. English, the three Chinese variants, Estonian, French and
 * German each map to one field. Any other language, or an empty template, leaves the text as it
 * is.
 */
using UnityEngine.UI;
using UnityEngine;

public class ValueTextLanguage : MonoBehaviour
{
    public string Value = "";
    private Text m_text;
    private string m_DefaultTxt = "";
    public string m_ChineseTxt = "";
    public string m_EnglishTxt = "";
    public string m_EstonianTxt = ""; // 爱沙尼亚
    public string m_FrenchTxt = "";
    public string m_GermanTxt = "";

    void Start()
    {
        m_text = this.gameObject.GetComponent<Text>();
        if (m_text != null)
        {
            m_DefaultTxt = m_text.text;
        }
        changeTxt();

        InitEventListener();
    }
    /// <summary>
    /// If this is called before Start has found the Text, Value is stored but nothing is written
    /// until Start calls changeTxt.
    /// </summary>
    public void SetValue(string value)
    {
        Value = value;
        changeTxt();
    }

    void OnDestroy()
    {
        RemoveEventListener();
    }

    public void InitEventListener()
    {
        if (LanguageManager.m_canChange == false)
            return;
    }

    void RemoveEventListener()
    {
        if (LanguageManager.m_canChange == false)
            return;
    }

    public void changeTxt()
    {

        if (Util.Singleton<LanguageManager>.Instance.getLanguage() == SystemLanguage.English)//EN
        {
            doChange(m_EnglishTxt);
        }
        else if (Util.Singleton<LanguageManager>.Instance.getLanguage() == SystemLanguage.Chinese || Util.Singleton<LanguageManager>.Instance.getLanguage() == SystemLanguage.ChineseSimplified || Util.Singleton<LanguageManager>.Instance.getLanguage() == SystemLanguage.ChineseTraditional)
        {
            doChange(m_ChineseTxt);
        }
        else if (Util.Singleton<LanguageManager>.Instance.getLanguage() == SystemLanguage.Estonian)
        {
            doChange(m_EstonianTxt);
        }
        else if (Util.Singleton<LanguageManager>.Instance.getLanguage() == SystemLanguage.French)
        {
            doChange(m_FrenchTxt);
        }
        else if (Util.Singleton<LanguageManager>.Instance.getLanguage() == SystemLanguage.German)
        {
            doChange(m_GermanTxt);
        }
    }

    private void doChange(string str)
    {
        // A null or empty template keeps whatever text is already shown.
        if (str == null || str.Length <= 0)
        {
            return;
        }
        if (m_text != null)
        {
            // Splitting on both braces turns "Score {x} pts" into "Score ", "x" and " pts", and
            // the middle part is replaced by Value; with Value "42" the text becomes "Score 42
            // pts".
            var strs = str.Split('{', '}');
            // A template without a brace pair gives at most two parts and is skipped, and text
            // after a second brace pair is dropped.
            if (strs.Length <= 2)
            {
                return;
            }
            m_text.text = strs[0] + Value + strs[2];
        }
    }
}
