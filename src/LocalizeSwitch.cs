/*
 * Picks the interface language at startup and switches the shared UI font prefab to a matching
 * font and material. A choice saved under the PlayerPrefs key "localize_switch" wins. Without one,
 * the system language decides: Korean and Japanese get their own fonts, and every other language,
 * Chinese included, gets the English set. The chosen name is then written to the Localization
 * component on the same object.
 */
using UnityEngine;

public class LocalizeSwitch : MonoBehaviour
{
    public bool m_Korea_EditorMode = false;
    public bool m_Japanese_EditorMode = false;
    public bool m_English_EditorMode = false;

    Localization m_localize;
    string korea = "Korean";
    string japanese = "japanese";
    string english = "English";
    string chinese = "Chinese";

    void Awake()
    {
        if (null == m_localize)
        {
            m_localize = transform.GetComponent<Localization>();
        }
       
        // A stored value is applied as is, so it must match one of the language strings above
        // exactly, including case.
        if (PlayerPrefs.HasKey("localize_switch"))
        {
            SetFontPrefabsFontChange(PlayerPrefs.GetString("localize_switch"));
        }
        else
        {
            // With no stored choice, the editor-mode flags are cleared before the system language
            // is read.
            if (m_Korea_EditorMode || m_Japanese_EditorMode || m_English_EditorMode)
            {
                m_Korea_EditorMode = false;
                m_Japanese_EditorMode = false;
                m_English_EditorMode = false;
            }
            //로컬 라이즈 저장 값 없으면 로컬에서 가져오게.
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                //한국어
                SetFontPrefabsFontChange(korea);
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                //일본어
                SetFontPrefabsFontChange(japanese);
                
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese)
            {
                //영어
                SetFontPrefabsFontChange(english);

            }
            else
            {
                //영어
                SetFontPrefabsFontChange(english);
            }
        }
    }


    /// <summary>
    /// 폰트 프리팹.폰트 교체
    /// </summary>
    private void SetFontPrefabsFontChange(string _type)
    {
        // Edits the UIFont on the loaded prefab asset itself, swapping its dynamic font and giving
        // it a freshly instantiated material.
        GameObject go = Resources.Load("Prefabs/Fonts/Font") as GameObject;
        UIFont font = go.GetComponent<UIFont>();
        // Matching is exact: "Japanese" with a capital J is not the japanese key, so it falls to
        // the English branch, yet currentLanguage still receives "Japanese".
        if (_type == korea)
        {
            font.dynamicFont = Resources.Load("Prefabs/Fonts/KoPubDotumBold") as Font;
            font.dynamicFont.material = Instantiate(Resources.Load("Prefabs/Fonts/dynamic_font_material_forKor")) as Material;
        }
        else if (_type == japanese)
        {
            font.dynamicFont = Resources.Load("Prefabs/Fonts/07YasashisaAntique") as Font;
            font.dynamicFont.material = Instantiate(Resources.Load("Prefabs/Fonts/dynamic_font_material_forJap")) as Material;
            HideCautionIcon();
        }
        else if (_type == english)
        {
            font.dynamicFont = Resources.Load("Prefabs/Fonts/Rajdhani-Bold") as Font;
            font.dynamicFont.material = Instantiate(Resources.Load("Prefabs/Fonts/dynamic_font_material_forEng")) as Material;
            HideCautionIcon();
        }
        else
        {
            font.dynamicFont = Resources.Load("Prefabs/Fonts/Rajdhani-Bold") as Font;
            font.dynamicFont.material = Instantiate(Resources.Load("Prefabs/Fonts/dynamic_font_material_forEng")) as Material;
            HideCautionIcon();
        }
        // The passed string is stored unchanged, even when it matched no branch.
        m_localize.currentLanguage = _type;

    }
    /// <summary>
    /// Runs during Awake, so LogIn Root with Pages/caution must already be active in the scene, or
    /// the lookup ends in a null reference.
    /// </summary>
    private void HideCautionIcon()
    {
        GameObject.Find("LogIn Root").transform.FindChild("Pages").transform.FindChild("caution").gameObject.SetActive(false);
    }
    /// <summary>
    /// Removing the stored choice makes the next Awake fall back to the system language.
    /// </summary>
    private void DeleteLocalizeKey()
    {
        if (PlayerPrefs.HasKey("localize_switch"))
        {
            PlayerPrefs.DeleteKey("localize_switch");
        }
    }
}
