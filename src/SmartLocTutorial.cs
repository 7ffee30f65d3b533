using UnityEngine;
using SmartLocalization;

/// <summary>
/// Holds the SmartLocalization manager that other screens read through languageManager, so its
/// Start must run before they call translateLabels.
/// </summary>
public class SmartLocTutorial : MonoBehaviour
{
    private string str_back;
    private string str_save;

    public UILabel lbl_back;
    public UILabel lbl_save;
    
    public LanguageManager languageManager;
    // Use this for initialization
    void Start()
    {
        // Using the unique instance of SmartLocalization
        
        languageManager = LanguageManager.Instance;
        // Subscribing to an event of the SmartLocalization Language Manager
       
        languageManager.OnChangeLanguage += OnChangeLanguage;

        // Changing the current language to English
        languageManager.ChangeLanguage("en");
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnDestroy()
    {
        // Unsubscribing to the OnChangeLanguage event
        if (SmartLocalization.LanguageManager.HasInstance)
            SmartLocalization.LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
    }

    // This is called when LanguageManager changes language
    void OnChangeLanguage(LanguageManager thisLanguageManager)
    {
        // Strings are cached here and pushed to the labels in OnGUI, so the labels stay empty
        // until a language change has fired.
        str_back =thisLanguageManager.GetTextValue("Str.back");
        str_save =  thisLanguageManager.GetTextValue("Str.save");
    }
    void OnGUI()
    {
        lbl_back.text = str_back;
        lbl_save.text = str_save;
    }
}
