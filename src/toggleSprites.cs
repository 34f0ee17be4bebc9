using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages the toggle displaying different sprites depending of the value.
/// </summary>
public class toggleSprites : MonoBehaviour
{
    /// <summary>
    /// The gameobject icon associated to the toggle.
    /// </summary>
    public GameObject icon;

    /// <summary>
    /// The sprite image when toggle value is on.
    /// </summary>
    public Sprite onSprite;
    /// <summary>
    /// The sprite shown when the toggle is off.
    /// </summary>
    public Sprite offSprite;

    /// <summary>
    /// Start this instance - Update All.
    /// </summary>
    void Start()
    {
        GetComponentInChildren<Toggle>().onValueChanged.AddListener(changeSprite);
        // Syncs the icon with the initial state, since the listener only fires on changes.
        changeSprite(GetComponentInChildren<Toggle>().isOn); 
    }

    /// <summary>
    /// Changes the sprite associated to the toggle value.
    /// </summary>
    /// <param name="value">Value of the toggle.</param>
    public void changeSprite(bool value)
    {
        if (value == true)
        {
            icon.GetComponentInChildren<Image>().sprite = onSprite;
        }
        else
        {
            icon.GetComponentInChildren<Image>().sprite = offSprite;
        }
    }
}
