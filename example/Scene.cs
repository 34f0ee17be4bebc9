using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The turntable scene, built anew by each new Scene as the engine loads it: every script of src/ on its object,
/// its public fields set as in the inspector, the animators' states as their controllers hold them. Art is blank
/// placeholders, named so that show tells them apart. Do carries out the user's typed commands.
/// </summary>
public class Scene
{
    /// <summary>
    /// The scene's objects by name, as the commands name them.
    /// </summary>
    public readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

    /// <summary>
    /// The camera moves to the panels, on the main camera.
    /// </summary>
    public readonly ActionsOnCameras cameras;

    /// <summary>
    /// The turntable's open, close, on and off, on the turntable.
    /// </summary>
    public readonly ActionsOnTurnable turntable;

    /// <summary>
    /// The camera's orbit, on the main camera.
    /// </summary>
    public readonly MouseOrbitImproved orbit;

    /// <summary>
    /// The sleeve carousel, on the turntable.
    /// </summary>
    public readonly musicSelection music;

    /// <summary>
    /// The language switch.
    /// </summary>
    public readonly Translations translations;

    /// <summary>
    /// The background colours, above the button Color.
    /// </summary>
    public readonly changeColor colors;

    /// <summary>
    /// The fullscreen icon, beside fullscreen above the toggle Fullscreen.
    /// </summary>
    public readonly toggleSprites fullscreenIcon;

    /// <summary>
    /// Model1 and Model2, each on its toggle.
    /// </summary>
    public readonly modelSelection[] models;

    /// <summary>
    /// The spotlight that follows the turntable.
    /// </summary>
    public readonly LookAt spotlight;

    /// <summary>
    /// Clears the engine and builds the scene on a 640 x 360 screen, with frames of 1/60 s.
    /// </summary>
    public Scene()
    {
        // Clear empties the engine's global object list, coroutines, time and input, so it has to
        // come before any object is created, or the previous scene's objects would keep getting
        // frames.
        PlayerLoop.Clear();
        // This step sets how many frames a wait runs: "wait 2" runs RoundToInt(2 * 60) = 120
        // frames.
        Time.deltaTime = 1 / 60f;
        Screen.width = 640;
        Screen.height = 360;
        var canvas = Add("Canvas").transform;

        // Translations starts first, so the language is set when a model shows its name.
        translations = Add<Translations>("Translations");
        translations.changeLanguage = Add<Button>("Language", canvas);
        translations.textBtnLanguage = translations.changeLanguage.gameObject.AddComponent<TextMeshProUGUI>();
        translations.textBtnLanguage.text = "EN";
        translations.textsTranslated = new[]
        {
            Label<TextMeshProUGUI>("MusicTitle", "Musique", "Music", canvas),
            Label<TextMeshProUGUI>("ModelTitle", "Modèle", "Model", canvas),
            Label<Text>("ColorTitle", "Couleur", "Colour", canvas)
        };

        var mainCamera = Add<Camera>("Main Camera");
        mainCamera.transform.position = new Vector3(0, 1.29f, -7);
        // The camera at z = -7 and the turntable at z = 0, both at y = 1.29, stand exactly the
        // orbit distance of 7 apart.
        var turntableObject = Add("Turntable");
        turntableObject.transform.position = new Vector3(0, 1.29f, 0);
        orbit = mainCamera.gameObject.AddComponent<MouseOrbitImproved>();
        orbit.target = turntableObject.transform;
        orbit.distance = 7;
        orbit.openCloseText = Add("OpenCloseHint", canvas);
        orbit.onOffText = Add("OnOffHint", canvas);

        var animator = turntableObject.AddComponent<Animator>();
        animator.defaultState = "closed";
        // A bool transition fires whenever its state is reached while the parameter still has the
        // value, since Step never resets parameters; timed ones fire once timeInState reaches
        // their seconds.
        animator.AddTransition("closed", "opening", "animatorParameterOpenClose", true);
        animator.AddTransition("opening", "standOpen", 1);
        animator.AddTransition("standOpen", "preparation", "animatorParameterOnOff", true);
        animator.AddTransition("preparation", "playing", 2);
        animator.AddTransition("playing", "stopping", 20);
        animator.AddTransition("stopping", "standOpen", 1);
        // No transition leads into beforeClosing, so the animator only reaches it through a Play
        // call.
        animator.AddTransition("beforeClosing", "closed", 1);
        var audio = turntableObject.AddComponent<AudioSource>();
        // The disc material is shared with music.vinylMaterialPicture, so both scripts write the
        // one material whose _MainTex Show prints.
        var disc = new Material { name = "Disc" };
        // Both models get this same array, so whatever either one writes to these materials is
        // what Show prints through models[0].
        var parts = new[] { new Material { name = "Body" }, new Material { name = "Arm" }, new Material { name = "Platter" } };

        // The canvas raises and lowers the two panels, which stand among its other children.
        var stage = canvas.gameObject.AddComponent<Animator>();
        // This animator has no transitions, so Step never moves it; only Play changes its state.
        stage.defaultState = "HideMusicAndConfigPanels";
        cameras = mainCamera.gameObject.AddComponent<ActionsOnCameras>();
        cameras.mainCamera = mainCamera;
        cameras.panelMusicOpeningSelection = Panel("Music", canvas);
        cameras.panelConfigOpeningSelection = Panel("Config", canvas);
        // These object names are the ones the click command takes; MusicBack and ConfigBack are
        // also looked up by Show.
        cameras.btnMusicSelection = Add<Button>("Music", canvas);
        cameras.btnMusicBackToManip = Add<Button>("MusicBack", canvas);
        cameras.btnConfigSelection = Add<Button>("Config", canvas);
        cameras.btnConfigBackToManip = Add<Button>("ConfigBack", canvas);

        turntable = turntableObject.AddComponent<ActionsOnTurnable>();
        turntable.animatorTurnable = animator;
        turntable.animatorMusicAndConfigPanels = stage;
        // The same texture is handed to music at vynilTextureBase below.
        turntable.vynilTextureBase = new Texture { name = "VinylBase" };
        turntable.discPictureMaterial = disc;
        turntable.infoPanelManipulation = Add("InfoPanel", canvas);
        // The info panel starts inactive; Show reports its activeSelf.
        turntable.infoPanelManipulation.SetActive(false);
        turntable.toggleOnOff = Add<Toggle>("OnOff", canvas);
        turntable.matLed = new Material { name = "LED" };
        turntable.colorLedTurnOn = new Color(0, 1, 0);
        turntable.colorLedTurnOff = new Color(0.2f, 0, 0);
        turntable.toggleOpenClose = Add<Toggle>("OpenClose", canvas);
        turntable.audioSourceTurnable = audio;
        turntable.interuptorOnOff = new AudioClip { name = "Switch" };
        turntable.mainMusique = new AudioClip { name = "MainMusic" };

        var musicPanel = cameras.panelMusicOpeningSelection.transform;
        music = turntableObject.AddComponent<musicSelection>();
        music.animatorTurnable = animator;
        music.btnNext = Add<Button>("Next", musicPanel);
        music.btnPreview = Add<Button>("Previous", musicPanel);
        music.panelSleeves = Add("Sleeves", musicPanel);
        // Range(1, 5) yields 1 to 5, so the sleeves, pictures, legends, clips and vinyl textures
        // are five parallel arrays with matching indices.
        music.sleeve = Enumerable.Range(1, 5).Select(i => Add<Image>("Sleeve" + i, music.panelSleeves.transform).gameObject).ToArray();
        music.sleevePicture = Enumerable.Range(1, 5).Select(i => new Sprite { name = "SleevePicture" + i }).ToArray();
        music.legends = Enumerable.Range(1, 5).Select(i => "Record " + i).ToArray();
        music.music = Enumerable.Range(1, 5).Select(i => new AudioClip { name = "Record" + i }).ToArray();
        music.vinylPicture = Enumerable.Range(1, 5).Select(i => new Texture { name = "Vinyl" + i }).ToArray();
        music.audioSource = audio;
        music.vinylMaterialPicture = disc;
        music.vynilTextureBase = turntable.vynilTextureBase;
        music.legendMusic = Add<TextMeshProUGUI>("MusicLegend", musicPanel);

        var configPanel = cameras.panelConfigOpeningSelection.transform;
        colors = Add<changeColor>("Background", configPanel);
        // The Color button is a child of Background, so a click on it only counts while
        // Background, PanelConfig and Canvas are all active.
        Add<Button>("Color", colors.transform);
        colors.backgroundColor = new[] { new Color(0.1f, 0.1f, 0.1f), new Color(0.2f, 0.3f, 0.5f), new Color(0.5f, 0.2f, 0.2f), new Color(0.2f, 0.5f, 0.3f) };
        colors.mainCamera = mainCamera;
        colors.groundGradiantMaterial = new Material { name = "Ground" };

        // One legend is shared by both models and read by Show through models[0].
        var modelLegend = Add<TextMeshProUGUI>("ModelLegend", configPanel);
        models = new[]
        {
            Model("Model1", configPanel, true, "Classique", "Classic", new[] { new Color(0, 0, 0), new Color(0.8f, 0.8f, 0.8f), new Color(0.5f, 0.5f, 0.5f) }),
            Model("Model2", configPanel, false, "Bois", "Wood", new[] { new Color(0.6f, 0.4f, 0.2f), new Color(0.9f, 0.8f, 0.6f), new Color(0.3f, 0.2f, 0.1f) })
        };
        foreach (var model in models)
        {
            model.materialTurntable = parts;
            model.legendModel = modelLegend;
        }

        var fullscreenSwitch = Add("FullscreenSwitch", configPanel);
        fullscreenSwitch.AddComponent<fullscreen>();
        fullscreenIcon = fullscreenSwitch.AddComponent<toggleSprites>();
        Add<Toggle>("Fullscreen", fullscreenSwitch.transform);
        fullscreenIcon.icon = Add<Image>("FullscreenIcon", fullscreenSwitch.transform).gameObject;
        fullscreenIcon.onSprite = new Sprite { name = "FullscreenOn" };
        fullscreenIcon.offSprite = new Sprite { name = "FullscreenOff" };

        spotlight = Add<LookAt>("Spotlight");
        spotlight.transform.position = new Vector3(0, 5, -2);
        spotlight.target = turntableObject.transform;

        var screenshot = Add<PressHandler>("Screenshot", canvas);
        screenshot.OnPress.AddListener(screenshot.gameObject.AddComponent<TakeScreenshot>().Screenshot);
        var quit = Add<Button>("Quit", canvas);
        // Main's loop stops once Application.quitting is raised.
        quit.onClick.AddListener(quit.gameObject.AddComponent<Quit>().quitApplication);
    }

    /// <summary>
    /// Objects with no parent stay at the root; a repeated name overwrites the entry in named, so
    /// commands reach only the last object of that name.
    /// </summary>
    private GameObject Add(string name, Transform parent = null)
    {
        var created = new GameObject(name);
        created.transform.SetParent(parent);
        named[name] = created;
        return created;
    }

    /// <summary>
    /// The new() constraint is required because GameObject.AddComponent creates the component
    /// itself.
    /// </summary>
    private T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Add(name, parent).AddComponent<T>();
    }

    private GameObject Label<T>(string name, string french, string english, Transform parent) where T : Component, new()
    {
        var label = Add<T>(name, parent).gameObject;
        // The order is French then English.
        label.AddComponent<translation>().translatedText = new[] { french, english };
        return label;
    }

    private Animator Panel(string name, Transform parent)
    {
        // Panel("Music") makes PanelMusic, starting in PanelMusicClosed;
        // PanelMusicOpeningAnimation gives way to PanelMusicOpen after 0.5 s, 30 frames at 1/60 s.
        var panel = Add<Animator>("Panel" + name, parent);
        panel.defaultState = "Panel" + name + "Closed";
        panel.AddTransition("Panel" + name + "OpeningAnimation", "Panel" + name + "Open", 0.5f);
        panel.AddTransition("Panel" + name + "ClosingAnimation", "Panel" + name + "Closed", 0.5f);
        return panel;
    }

    private modelSelection Model(string name, Transform parent, bool on, string french, string english, Color[] colours)
    {
        var model = Add<modelSelection>(name, parent);
        // No listener is attached yet, so turning Model1 on here raises onValueChanged to nobody;
        // Model2 stays off, the toggle's starting value.
        model.gameObject.AddComponent<Toggle>().isOn = on;
        model.nameForModelFr = french;
        model.nameForModelEn = english;
        model.colorForMaterial = colours;
        return model;
    }

    /// <summary>
    /// Runs frames for that many seconds.
    /// </summary>
    public void Wait(float seconds)
    {
        // The count is rounded, halves to even: 0.01 s gives 0.6 and one frame, 0.005 s gives 0.3
        // and none, and a negative time runs none.
        for (int frame = 0; frame < Mathf.RoundToInt(seconds / Time.deltaTime); frame++)
        {
            PlayerLoop.RunFrame();
        }
    }

    /// <summary>
    /// Carries out one typed command: click, toggle, press, key, drag, scroll, wait or show.
    /// </summary>
    public void Do(string command)
    {
        // An empty or blank line leaves no words, so FirstOrDefault is null and the null case does
        // nothing.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A name only counts when the command has exactly two words; an unknown name gives null,
        // every when clause fails and the default case reports it.
        var target = words.Length == 2 ? named.GetValueOrDefault(words[1]) : null;
        // Each word after the first becomes a number, or NaN if it is not one; the invariant
        // culture makes "0.5" parse with a dot whatever the system culture is.
        var numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        // All is true only when at least one number is present and none is NaN.
        bool all = numbers.Length > 0 && !numbers.Any(float.IsNaN);
        switch (words.FirstOrDefault())
        {
            case "click" when target?.GetComponent<Button>() is Button button:
                // An inactive or non-interactable button matches this case, so the click is
                // dropped silently instead of falling through to the default message.
                if (target.activeInHierarchy && button.interactable)
                {
                    button.onClick.Invoke();
                }
                break;
            case "toggle" when target?.GetComponent<Toggle>() is Toggle toggle:
                // Unlike a click, a toggle is flipped whether or not its object is active, and the
                // flip raises onValueChanged.
                toggle.isOn = !toggle.isOn;
                break;
            case "press" when target?.GetComponent<IPointerDownHandler>() is IPointerDownHandler handler:
                handler.OnPointerDown(new PointerEventData());
                break;
            // "key LeftArrow 0.5" holds the key through 30 frames; numbers[1] is the third word,
            // and Enum.TryParse also accepts a number such as "0" as a key.
            case "key" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && !float.IsNaN(numbers[1]):
                Input.keys.Add(key);
                Wait(numbers[1]);
                Input.keys.Remove(key);
                break;
            // The form is "drag button x y seconds": "drag 1 2 -1 0.5" holds the right button with
            // Mouse X at 2 and Mouse Y at -1 for 30 frames.
            case "drag" when words.Length == 5 && all && (numbers[0] == 0 || numbers[0] == 1):
                Input.mouseButtons.Add((int)numbers[0]);
                Input.axes["Mouse X"] = numbers[1];
                Input.axes["Mouse Y"] = numbers[2];
                Wait(numbers[3]);
                // Every mouse button and axis is released afterwards, but held keys are left
                // alone.
                Input.mouseButtons.Clear();
                Input.axes.Clear();
                break;
            case "scroll" when words.Length == 2 && all:
                // The scroll value lasts exactly one frame before the axes are cleared.
                Input.axes["Mouse ScrollWheel"] = numbers[0];
                PlayerLoop.RunFrame();
                Input.axes.Clear();
                break;
            case "wait" when words.Length == 2 && all:
                Wait(numbers[0]);
                break;
            case "show" when words.Length == 1:
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command or name: " + command);
                break;
        }
    }

    /// <summary>
    /// Prints what a user would see, a line each.
    /// </summary>
    private void Show()
    {
        var camera = cameras.mainCamera.transform;
        var audio = turntable.audioSourceTurnable;
        var musicPanel = cameras.panelMusicOpeningSelection;
        var configPanel = cameras.panelConfigOpeningSelection;
        Console.WriteLine($"camera: position {camera.position}, rotation {camera.eulerAngles}, orbit {(orbit.enabled ? "enabled" : "disabled")}");
        // A disc with no _MainTex prints an empty name; a missing clip prints none.
        Console.WriteLine($"turntable: {turntable.animatorTurnable.GetCurrentAnimatorStateInfo(0)}, LED {turntable.matLed.color}, disc {turntable.discPictureMaterial.GetTexture("_MainTex")?.name}, audio {audio.clip?.name ?? "none"} {(audio.isPlaying ? "playing" : "stopped")}");
        // The sibling indices show where each panel stands among the canvas's children.
        Console.WriteLine($"panels: music {musicPanel.GetCurrentAnimatorStateInfo(0)} (sibling {musicPanel.transform.GetSiblingIndex()}), config {configPanel.GetCurrentAnimatorStateInfo(0)} (sibling {configPanel.transform.GetSiblingIndex()}), stage {turntable.animatorMusicAndConfigPanels.GetCurrentAnimatorStateInfo(0)}, back buttons shown: {string.Join(" ", new[] { "MusicBack", "ConfigBack" }.Where(name => named[name].activeSelf))}");
        Console.WriteLine($"music: {music.legendMusic.text}, sleeves {string.Join(" ", Enumerable.Range(0, music.panelSleeves.transform.childCount).Select(i => music.panelSleeves.transform.GetChild(i).name))}");
        Console.WriteLine($"model: {models[0].legendModel.text}, parts {string.Join(" ", models[0].materialTurntable.Select(part => part.color))}");
        // A label's TextMeshProUGUI is read first, and its legacy Text only when it has none,
        // matching the two kinds built in the constructor.
        Console.WriteLine($"language: button {translations.textBtnLanguage.text}, labels {string.Join(", ", translations.textsTranslated.Select(label => label.GetComponent<TextMeshProUGUI>()?.text ?? label.GetComponent<Text>().text))}");
        Console.WriteLine($"background: camera {colors.mainCamera.backgroundColor}, ground {colors.groundGradiantMaterial.color}");
        Console.WriteLine($"fullscreen: {Screen.fullScreen}, icon {fullscreenIcon.icon.GetComponent<Image>().sprite.name}");
        Console.WriteLine($"info panel {Shown(turntable.infoPanelManipulation)}, hints {Shown(orbit.openCloseText)} {Shown(orbit.onOffText)}");
        Console.WriteLine($"spotlight: forward {spotlight.transform.forward}");
    }

    /// <summary>
    /// This reads activeSelf, so an object under an inactive parent still prints as shown.
    /// </summary>
    private static string Shown(GameObject shown) => shown.activeSelf ? "shown" : "hidden";
}
