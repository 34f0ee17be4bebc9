using UnityEngine;

/// <summary>
/// Manage the quit message.
/// </summary>
public class Quit : MonoBehaviour
{
    /// <summary>
    /// Quits the application.
    /// </summary>
    public void quitApplication()
    {
        // Has no effect in the Unity editor.
        Application.Quit();
    }
}
