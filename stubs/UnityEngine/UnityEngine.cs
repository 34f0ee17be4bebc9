// Stand-in for the Unity engine (namespace UnityEngine), not the engine: only the members that the scripts of
// src/ and the start call, with no renderer, speaker or window behind them. PlayerLoop is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageWriteSharp;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Base of what the engine holds: a name, and true as a bool while it is there (if (target)).
    /// </summary>
    public class Object
    {
        /// <summary>
        /// The name of the object.
        /// </summary>
        public virtual string name { get; set; }

        /// <summary>
        /// True for an object, false for none.
        /// </summary>
        public static implicit operator bool(Object exists) => !(exists is null);

        /// <summary>
        /// Destroys an object; no native memory stands behind one here, so there is nothing to free.
        /// </summary>
        public static void Destroy(Object obj)
        {
        }
    }

    /// <summary>
    /// An object of the scene: its transform, its components and whether it is active.
    /// </summary>
    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Creates an active object in the scene, with its transform.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>
        /// The transform of the object.
        /// </summary>
        public Transform transform { get; }

        /// <summary>
        /// Whether the object itself is active.
        /// </summary>
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Whether the object and all its parents are active.
        /// </summary>
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activates or deactivates the object.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds a new component of type T to the object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first component of type T on the object, or none.
        /// </summary>
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The first component of type T on the object, then on its children depth first, active objects only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    /// <summary>
    /// A part attached to a game object.
    /// </summary>
    public class Component : Object
    {
        /// <summary>
        /// The object this component is attached to.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// The transform of the object.
        /// </summary>
        public Transform transform => gameObject.transform;

        /// <summary>
        /// The name of the object.
        /// </summary>
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        /// <summary>
        /// The first component of type T on the object, or none.
        /// </summary>
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// The first component of type T on the object or its active children, depth first.
        /// </summary>
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    /// <summary>
    /// Position, rotation and place among the children of the parent.
    /// </summary>
    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// The position in the world.
        /// </summary>
        public Vector3 position;

        /// <summary>
        /// The rotation in the world.
        /// </summary>
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        /// <summary>
        /// The rotation as euler angles in degrees, each in [0, 360).
        /// </summary>
        public Vector3 eulerAngles => rotation.eulerAngles;

        /// <summary>
        /// The direction the object faces.
        /// </summary>
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        /// <summary>
        /// The parent, or null at the root.
        /// </summary>
        public Transform parent { get; private set; }

        /// <summary>
        /// The number of children.
        /// </summary>
        public int childCount => children.Count;

        /// <summary>
        /// The child at an index of the children's order.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// The place of this object among the children of its parent.
        /// </summary>
        public int GetSiblingIndex() => parent.children.IndexOf(this);

        /// <summary>
        /// Moves the object under a new parent, as its last child.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        /// <summary>
        /// Moves the object to the start of its parent's children.
        /// </summary>
        public void SetAsFirstSibling()
        {
            parent.children.Remove(this);
            parent.children.Insert(0, this);
        }

        /// <summary>
        /// Moves the object to the end of its parent's children.
        /// </summary>
        public void SetAsLastSibling()
        {
            parent.children.Remove(this);
            parent.children.Add(this);
        }

        /// <summary>
        /// Turns the object to face the target, the world's up kept up.
        /// </summary>
        public void LookAt(Transform target)
        {
            var to = N.Vector3.Normalize(target.position.numerics - position.numerics);
            rotation = Quaternion.Euler(-MathF.Asin(to.Y) * Mathf.Rad2Deg, MathF.Atan2(to.X, to.Z) * Mathf.Rad2Deg, 0);
        }
    }

    /// <summary>
    /// A component that can be enabled or disabled.
    /// </summary>
    public class Behaviour : Component
    {
        /// <summary>
        /// Enabled behaviours are updated.
        /// </summary>
        public bool enabled = true;
    }

    /// <summary>
    /// Base of the scripts: the frame loop calls their Start, Update and LateUpdate, and runs their coroutines.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the coroutine at once to its first yield; the frames resume it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Run(routine);
        }

        /// <summary>
        /// Starts the coroutine that the method of this name returns.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)PlayerLoop.Find(this, methodName).Invoke(this, null));
        }
    }

    /// <summary>
    /// Suspends a coroutine until the game time has moved on by some seconds.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float until;

        /// <summary>
        /// Waits for seconds of game time from now.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }

    /// <summary>
    /// Suspends a coroutine until the predicate holds.
    /// </summary>
    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        /// <summary>
        /// Waits until the predicate holds, checked each frame.
        /// </summary>
        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    /// <summary>
    /// Suspends a coroutine until the end of the frame.
    /// </summary>
    public class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// The host's side of the stand-in: a new empty scene, then one frame a call, at the step of Time.deltaTime.
    /// </summary>
    public static class PlayerLoop
    {
        private static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>
        /// Empties the scene and sets the engine's state back: time, coroutines, input, fullscreen.
        /// </summary>
        public static void Clear()
        {
            GameObject.scene.Clear();
            coroutines.Clear();
            Time.time = 0;
            Input.mouseButtons.Clear();
            Input.keys.Clear();
            Input.axes.Clear();
            Screen.fullScreen = false;
        }

        /// <summary>
        /// Runs one frame: Start once, Update, coroutines, animators, LateUpdate, end of frame.
        /// </summary>
        public static void RunFrame()
        {
            Time.time += Time.deltaTime;
            foreach (var behaviour in Live<MonoBehaviour>().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Live<MonoBehaviour>())
            {
                Send(behaviour, "Update");
            }
            Resume(false);
            foreach (var animator in Live<Animator>())
            {
                animator.Step();
            }
            foreach (var behaviour in Live<MonoBehaviour>())
            {
                Send(behaviour, "LateUpdate");
            }
            Resume(true);
        }

        internal static MethodInfo Find(object target, string methodName)
        {
            return target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        private static IEnumerable<T> Live<T>() where T : Behaviour
        {
            // Checked as each one comes, since a script may enable or disable another during the frame.
            return GameObject.scene.SelectMany(o => o.components).OfType<T>().ToList()
                .Where(behaviour => behaviour.enabled && behaviour.gameObject.activeInHierarchy);
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            Find(behaviour, message)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        private static void Resume(bool endOfFrame)
        {
            foreach (var routine in coroutines.ToList())
            {
                bool ready = routine.Current switch
                {
                    WaitForEndOfFrame _ => endOfFrame,
                    WaitForSeconds wait => !endOfFrame && Time.time >= wait.until,
                    WaitUntil wait => !endOfFrame && wait.predicate(),
                    _ => !endOfFrame
                };
                if (ready && !routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
        }
    }

    /// <summary>
    /// Plays the states of a controller. Stand-in: the scene sets the states and transitions up, as the controller
    /// asset would hold them; a transition leaves its state after a time in it, or when a bool has a value.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly List<(string from, string to, float seconds, string parameter, bool value)> transitions =
            new List<(string, string, float, string, bool)>();
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        private string state;
        private float timeInState;

        /// <summary>
        /// The state the animator starts in and goes back to on Rebind.
        /// </summary>
        public string defaultState;

        /// <summary>
        /// Leaves the state from for the state to after seconds spent in it.
        /// </summary>
        public void AddTransition(string from, string to, float seconds)
        {
            transitions.Add((from, to, seconds, null, false));
        }

        /// <summary>
        /// Leaves the state from for the state to when the bool parameter has the value.
        /// </summary>
        public void AddTransition(string from, string to, string parameter, bool value)
        {
            transitions.Add((from, to, 0, parameter, value));
        }

        /// <summary>
        /// Plays a state from its start.
        /// </summary>
        public void Play(string stateName)
        {
            state = stateName;
            timeInState = 0;
        }

        /// <summary>
        /// Sets a bool parameter.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        /// <summary>
        /// Back to the default state and parameters.
        /// </summary>
        public void Rebind()
        {
            parameters.Clear();
            Play(null);
        }

        /// <summary>
        /// The state now playing.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state ?? defaultState);
        }

        internal void Step()
        {
            timeInState += Time.deltaTime;
            var from = state ?? defaultState;
            foreach (var t in transitions.Where(t => t.from == from))
            {
                if (t.parameter == null ? timeInState >= t.seconds : parameters.GetValueOrDefault(t.parameter) == t.value)
                {
                    Play(t.to);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// A state of an animator.
    /// </summary>
    public struct AnimatorStateInfo
    {
        private readonly string name;

        internal AnimatorStateInfo(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Whether this state has the name.
        /// </summary>
        public bool IsName(string name) => this.name == name;

        /// <summary>
        /// The state's name.
        /// </summary>
        public override string ToString() => name;
    }

    /// <summary>
    /// A camera; no renderer draws its view.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// The colour of the background.
        /// </summary>
        public Color backgroundColor;
    }

    /// <summary>
    /// Plays a clip; no speaker plays it, it keeps the clip and whether it plays.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private AudioClip playing;

        /// <summary>
        /// The clip to play; setting it stops the one that plays.
        /// </summary>
        public AudioClip clip
        {
            get => playing;
            set
            {
                playing = value;
                isPlaying = false;
            }
        }

        /// <summary>
        /// Whether a clip plays.
        /// </summary>
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Plays the clip, if there is one.
        /// </summary>
        public void Play()
        {
            isPlaying = clip;
        }

        /// <summary>
        /// Stops playing.
        /// </summary>
        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Physics body of an object.
    /// </summary>
    public class Rigidbody : Component
    {
        /// <summary>
        /// Whether physics leaves the rotation alone.
        /// </summary>
        public bool freezeRotation;
    }

    /// <summary>
    /// A sound asset.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// A picture asset for the UI.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A texture asset.
    /// </summary>
    public class Texture : Object
    {
    }

    /// <summary>
    /// A texture whose pixels the program reads and encodes.
    /// </summary>
    public class Texture2D : Texture
    {
        private readonly int width;
        private readonly int height;
        private readonly byte[] pixels;

        /// <summary>
        /// A black texture of that size, three bytes a pixel (RGB24).
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>
        /// Copies a rectangle of the screen into the texture. No renderer draws the screen: its pixels are blank.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            int rowLength = Math.Min((int)source.width, width - destX) * 3;
            for (int row = 0; row < (int)source.height && destY + row < height; row++)
            {
                Array.Clear(pixels, ((destY + row) * width + destX) * 3, rowLength);
            }
        }

        /// <summary>
        /// Uploads the pixels to the graphics card; there is none.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>
        /// The texture encoded as a PNG file.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Formats of texture pixels.
    /// </summary>
    public enum TextureFormat
    {
        RGB24
    }

    /// <summary>
    /// A rectangle.
    /// </summary>
    public struct Rect
    {
        /// <summary>
        /// Its corner and size.
        /// </summary>
        public float x, y, width, height;

        /// <summary>
        /// A rectangle from its corner and size.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// A material: its colour and the textures set by name.
    /// </summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        /// <summary>
        /// The main colour.
        /// </summary>
        public Color color;

        /// <summary>
        /// Sets the texture of that name.
        /// </summary>
        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        /// <summary>
        /// The texture of that name, or null.
        /// </summary>
        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
    }

    /// <summary>
    /// Shader settings; no renderer, so no keyword has anything to switch.
    /// </summary>
    public static class Shader
    {
        /// <summary>
        /// Enables a global keyword.
        /// </summary>
        public static void EnableKeyword(string keyword)
        {
        }
    }

    /// <summary>
    /// A colour, red, green, blue and alpha from 0 to 1.
    /// </summary>
    public struct Color
    {
        /// <summary>
        /// The components.
        /// </summary>
        public float r, g, b, a;

        /// <summary>
        /// A colour from its components.
        /// </summary>
        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// As RGBA(r, g, b, a).
        /// </summary>
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    /// <summary>
    /// A point or direction in space (left-handed, y up, z forward).
    /// </summary>
    public struct Vector3
    {
        /// <summary>
        /// The components.
        /// </summary>
        public float x, y, z;

        /// <summary>
        /// A vector from its components.
        /// </summary>
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        internal N.Vector3 numerics => new N.Vector3(x, y, z);

        /// <summary>
        /// From a to b by t, t clamped to [0, 1].
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(N.Vector3.Lerp(a.numerics, b.numerics, Mathf.Clamp(t, 0, 1)));

        /// <summary>
        /// The sum.
        /// </summary>
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.numerics + b.numerics);

        /// <summary>
        /// As (x, y, z).
        /// </summary>
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>
    /// A rotation.
    /// </summary>
    public struct Quaternion
    {
        private readonly N.Quaternion numerics;

        private Quaternion(N.Quaternion numerics)
        {
            this.numerics = numerics;
        }

        /// <summary>
        /// The x component.
        /// </summary>
        public float x => numerics.X;

        /// <summary>
        /// Rotates z degrees about z, then x about x, then y about y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        /// <summary>
        /// Rotates euler.z degrees about z, then euler.x about x, then euler.y about y.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        /// <summary>
        /// From a to b by t, t clamped to [0, 1], normalized.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.numerics, b.numerics, Mathf.Clamp(t, 0, 1)));

        /// <summary>
        /// The point rotated.
        /// </summary>
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(N.Vector3.Transform(point.numerics, rotation.numerics));

        /// <summary>
        /// The euler angles in degrees that give this rotation, each in [0, 360).
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                var q = numerics;
                float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
                float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        private static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;
    }

    /// <summary>
    /// Maths on floats.
    /// </summary>
    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180;
        internal const float Rad2Deg = 180 / MathF.PI;

        /// <summary>
        /// The absolute value.
        /// </summary>
        public static float Abs(float f) => Math.Abs(f);

        /// <summary>
        /// The value kept within [min, max].
        /// </summary>
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        /// <summary>
        /// From a to b by t, t clamped to [0, 1].
        /// </summary>
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

        /// <summary>
        /// The nearest whole number, halves to the even one.
        /// </summary>
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    /// <summary>
    /// Random numbers.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        /// <summary>
        /// A number from min to max, both included.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * (source.Next(0x1000001) / (float)0x1000000);
    }

    /// <summary>
    /// Game time, at the fixed step that the host sets.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// The seconds of one frame.
        /// </summary>
        public static float deltaTime;

        /// <summary>
        /// The seconds since the scene started, at the start of this frame.
        /// </summary>
        public static float time;
    }

    /// <summary>
    /// Keys that the scripts read.
    /// </summary>
    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    /// <summary>
    /// The user's mouse and keys, read from the state that the host sets for the frames to come.
    /// </summary>
    public static class Input
    {
        /// <summary>
        /// The mouse buttons held (0 left, 1 right).
        /// </summary>
        public static readonly HashSet<int> mouseButtons = new HashSet<int>();

        /// <summary>
        /// The keys held.
        /// </summary>
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// The axes' values ("Mouse X", "Mouse Y", "Mouse ScrollWheel"); 0 where none is set.
        /// </summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// Whether the mouse button is held.
        /// </summary>
        public static bool GetMouseButton(int button) => mouseButtons.Contains(button);

        /// <summary>
        /// Whether the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => keys.Contains(key);

        /// <summary>
        /// The value of the axis.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    /// <summary>
    /// The screen: no window, its size and whether it is fullscreen.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// The size in pixels.
        /// </summary>
        public static int width, height;

        /// <summary>
        /// Whether the program fills the screen.
        /// </summary>
        public static bool fullScreen;
    }

    /// <summary>
    /// The running program.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Raised when the program quits; the host ends on it.
        /// </summary>
        public static event Action quitting;

        /// <summary>
        /// Quits the program.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    /// <summary>
    /// The log.
    /// </summary>
    public static class Debug
    {
        /// <summary>
        /// Writes the message as a line of standard output.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// A header above fields in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// A header with its text.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>
    /// Where a script stands in the component menu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenuAttribute : Attribute
    {
        /// <summary>
        /// A menu entry from its path.
        /// </summary>
        public AddComponentMenuAttribute(string menuName)
        {
        }
    }
}
