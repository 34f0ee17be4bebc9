// Stand-in for the engine's UI (UnityEngine.UI), its events (UnityEngine.Events, UnityEngine.EventSystems) and
// TextMeshPro (TMPro): only the members that the scripts of src/ and the start call; nothing is drawn.
namespace UnityEngine.Events
{
    /// <summary>
    /// A listener with no argument.
    /// </summary>
    public delegate void UnityAction();

    /// <summary>
    /// A listener with one argument.
    /// </summary>
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// An event with no argument.
    /// </summary>
    public class UnityEvent
    {
        private UnityAction calls;

        /// <summary>
        /// Adds a listener.
        /// </summary>
        public void AddListener(UnityAction call) => calls += call;

        /// <summary>
        /// Calls every listener.
        /// </summary>
        public void Invoke() => calls?.Invoke();
    }

    /// <summary>
    /// An event with one argument.
    /// </summary>
    public class UnityEvent<T0>
    {
        private UnityAction<T0> calls;

        /// <summary>
        /// Adds a listener.
        /// </summary>
        public void AddListener(UnityAction<T0> call) => calls += call;

        /// <summary>
        /// Calls every listener with the argument.
        /// </summary>
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Handles the pointer going down on the object.
    /// </summary>
    public interface IPointerDownHandler
    {
        /// <summary>
        /// The pointer went down on the object.
        /// </summary>
        void OnPointerDown(PointerEventData eventData);
    }

    /// <summary>
    /// What the pointer did.
    /// </summary>
    public class PointerEventData
    {
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    /// <summary>
    /// A button.
    /// </summary>
    public class Button : MonoBehaviour
    {
        /// <summary>
        /// Raised when the button is clicked.
        /// </summary>
        public UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// Whether the button takes clicks.
        /// </summary>
        public bool interactable = true;
    }

    /// <summary>
    /// A switch, on or off.
    /// </summary>
    public class Toggle : MonoBehaviour
    {
        private bool on;

        /// <summary>
        /// Raised with the new value when isOn changes.
        /// </summary>
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>
        /// Whether the toggle is on; a new value raises onValueChanged.
        /// </summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    /// <summary>
    /// A picture on the UI.
    /// </summary>
    public class Image : MonoBehaviour
    {
        /// <summary>
        /// The sprite shown.
        /// </summary>
        public Sprite sprite;
    }

    /// <summary>
    /// A legacy text on the UI.
    /// </summary>
    public class Text : MonoBehaviour
    {
        /// <summary>
        /// The text shown.
        /// </summary>
        public string text;
    }
}

namespace TMPro
{
    /// <summary>
    /// A TextMeshPro text on the UI.
    /// </summary>
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// The text shown.
        /// </summary>
        public string text;
    }
}
