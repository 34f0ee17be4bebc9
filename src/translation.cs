using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages text translation.
/// </summary>
public class translation : MonoBehaviour
{
    /// <summary>
    /// The list of the texts translated.
    /// </summary>
    public string[] translatedText;

    /// <summary>
    /// Start this instance - Update the display text (depending of the gameobject - button, text...)
    /// </summary>
    void Start()
    {
        // Starts in language 1, matching Translations.Start.
        updateTranslation(1);
    }

    /// <summary>
    /// Updates the translation of the text with the new language.
    /// </summary>
    /// <param name="newLanguage">The new language.</param>
    public void updateTranslation(int newLanguage)
    {
        if (GetComponentInChildren<TextMeshProUGUI>())
        {
            // Languages are 1-based: language 1 reads translatedText[0], so the array needs one
            // entry per language.
            GetComponentInChildren<TextMeshProUGUI>().text = translatedText[newLanguage - 1];
        }
        else
        {
            // Falls back to a legacy Text and throws if neither component exists.
            GetComponentInChildren<Text>().text = translatedText[newLanguage - 1];
        }
    }
}
