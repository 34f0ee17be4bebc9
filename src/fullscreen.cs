using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gets the fullscreen or not and sets the window screen.
/// </summary>
public class fullscreen : MonoBehaviour
{
    void Start()
    {
        // Uses the first Toggle under this object.
        GetComponentInChildren<Toggle>().onValueChanged.AddListener(fullscreenOrNot);
    }

    /// <summary>
    /// Sets the screen fullscreen or windowed.
    /// </summary>
    /// <param name="value">Value of the fullscreen toggle.</param>
    public void fullscreenOrNot(bool value)
    {
        // Writes the toggle value straight to Screen.fullScreen.
        Screen.fullScreen = value;
    }
}
