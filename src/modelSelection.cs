using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Allows to change the turntable materials of the model with the toggle model configuration in the main panel.
/// </summary>
public class modelSelection : MonoBehaviour
{
    /// <summary>
    /// The list of different materials used on the turntable (some parts of the model)
    /// </summary>
    public Material[] materialTurntable;

    /// <summary>
    /// The list of the different colors for the turntable materials.
    /// </summary>
    public Color[] colorForMaterial;

    /// <summary>
    /// The legend txt model, displayed when the new model is selected.
    /// </summary>
    public TextMeshProUGUI legendModel;

    /// <summary>
    /// The string for the new model nameFon the fr version.
    /// </summary>
    public string nameForModelFr;

    /// <summary>
    /// The string for the new model nameFon the en version.
    /// </summary>
    public string nameForModelEn;

    /// <summary>
    /// Start this instance - Necessary to update the toggle Graphic (Masking use disabling)
    /// </summary>
    void Start()
    {
        // Only use for updating toggleGraphic
        Shader.EnableKeyword("UNITY_UI_CLIP_RECT");
        // Applies an initially-on toggle at startup, since the listener below only fires on later
        // changes.
        if(GetComponentInChildren<Toggle>().isOn == true)
        {
            changeModel(true);
        }
        GetComponentInChildren<Toggle>().onValueChanged.AddListener(changeModel);
    }

    /// <summary>
    /// Changes the model material
    /// </summary>
    /// <param name="value">Value of the toggle.</param>
    public void changeModel(bool value)
    {
        // Only the "on" value acts; switching off leaves the current colours.
        if (value == true)
        {
            // colorForMaterial must be at least as long as materialTurntable, indexed in parallel.
            for (int i = 0; i < materialTurntable.Length; i++)
            {
                materialTurntable[i].color = colorForMaterial[i];
            } 

            // Language 1 shows the French name; any other value shows the English one.
            if(Translations.getCurrentLanguage() == 1)
            {
                legendModel.text = nameForModelFr;
            }
            else
            {
                legendModel.text = nameForModelEn;
            }
        }
    }
}
