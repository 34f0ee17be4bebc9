using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine;

/// <summary>
/// The button association with a press event (not released )
/// </summary>
public class PressHandler : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Fires on pointer down rather than on click release.
    /// </summary>
    public ButtonPressEvent OnPress = new ButtonPressEvent();

    /// <summary>
    /// Buttons press event.
    /// </summary>
    [System.Serializable]
    public class ButtonPressEvent : UnityEvent { }

    /// <summary>
    /// Happens when we press the mouse on the Ui button.
    /// </summary>
    /// <param name="eventData">Event data.</param>
    public void OnPointerDown(PointerEventData eventData)
    {
        OnPress.Invoke();
    }
}
