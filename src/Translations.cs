using UnityEngine.UI;
using UnityEngine;
using TMPro;

/// <summary>
/// Manage the translation of all the texts in the main panel and in 3D (legend spotlight for example).
/// </summary>
public class Translations : MonoBehaviour
{
    /// <summary>
    /// The current language selected.
    /// </summary>
    public static int currentLanguage;

    /// <summary>
    /// The number of different languages.
    /// </summary>
    public static int numberOfLanguages;

    /// <summary>
    ///  The texts gameobject translated.
    /// </summary>
    public GameObject[] textsTranslated;

    /// <summary>
    /// The button associated to the change language in the main panel.
    /// </summary>
    public Button changeLanguage;

    /// <summary>
    /// The language button text (changes between "fr" and "en");
    /// </summary>
    public TextMeshProUGUI textBtnLanguage;

    /// <summary>
    /// Start this instance. Initializes the default language.
    /// </summary>
    void Start()
    {
        // The static field is shared across instances and reset here on each start.
        currentLanguage = 1;
        numberOfLanguages = 2;
        changeLanguage.onClick.AddListener(changeTheLanguage);
    }

    /// <summary>
    /// Changes the language and set the new one.
    /// </summary>
    public void changeTheLanguage()
    {
        if (currentLanguage == 1)
        {
            currentLanguage = 2;
            // The button shows the language the next click switches to, not the current one.
            textBtnLanguage.text = "FR";
        }
        else
        {
            currentLanguage = 1;
            textBtnLanguage.text = "EN";
        }
        setCurrentLanguage(currentLanguage);
    }

    /// <summary>
    /// Sets the current language and translate all the texts of the scene.
    /// </summary>
    /// <param name="value">The new language value.</param>
    public void setCurrentLanguage(int value)
    {
        currentLanguage = value;
        for (int i = 0; i < textsTranslated.Length; i++)
        {
            // Each listed object must carry a translation component.
            textsTranslated[i].GetComponentInChildren<translation>().updateTranslation(value);
        }
    }

    /// <summary>
    /// Gets the current language.
    /// </summary>
    /// <returns></returns>
    public static int getCurrentLanguage()
    {
        return currentLanguage;
    }

    /// <summary>
    /// Gets the number of languages.
    /// </summary>
    /// <returns></returns>
    public static int getNumberOfLanguages()
    {
        return numberOfLanguages;
    }
}
