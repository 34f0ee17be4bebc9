using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Allows to execute different actions linked to the camera manipulations in the scene
/// </summary>
public class ActionsOnCameras : MonoBehaviour
{

    [Header("Animator panels")]
    /// <summary>
    /// The animator  for the "music" panel, managing its opening and closing transitions.
    public Animator panelMusicOpeningSelection;
    /// <summary>
    /// The animator  for the "config" panel, managing its opening and closing transitions.
    public Animator panelConfigOpeningSelection;
    /// <summary>
    /// The default position of the camera used in 3D manipulation (initial value if nothing executed).
    /// </summary>
    public Vector3 camPosition = new Vector3(0, 1.29f, -7.0f);

    /// <summary>
    /// The default rotation of the camera used in 3D manipulation (initial value if nothing executed).
    /// </summary>
    public Vector3 camRotation = new Vector3(0, 0, 0);

    [Header("Camera Music Selection")]

    /// <summary>
    /// The position of the camera when music selection is opened.
    /// </summary>
    public Vector3 camMusicPosition = new Vector3(5.5f, 2.92f, -4.562f);

    /// <summary>
    /// The rotation of the camera when music selection is opened.
    /// </summary>
    public Vector3 camMusicRotation = new Vector3(30, -30, 0);

    [Header("Camera Configurator")]

    /// <summary>
    /// The position of the camera when configuration panel is opened.
    /// </summary>
    public Vector3 camConfigPosition = new Vector3(-5.5f, 2.92f, -4.562f);

    /// <summary>
    /// The rotation of the camera when configuration panel is opened.
    /// </summary>
    public Vector3 camConfigRotation = new Vector3(30, -30, 0);

    [Header("Camera 3D manipulation")]

    /// <summary>
    /// The main camera.
    /// </summary>
    public Camera mainCamera;

    /// <summary>
    /// A button used in the code.
    /// </summary>
    public Button btnMusicSelection;

    /// <summary>
    /// A button used in the code.
    /// </summary>
    public Button btnMusicBackToManip;

    /// <summary>
    /// A button used in the code.
    /// </summary>
    public Button btnConfigSelection;

    /// <summary>
    /// A button used in the code.
    /// </summary>
    public Button btnConfigBackToManip;

    /// <summary>
    /// Target camera position for the current transition, consumed by Update while launchCamera is
    /// true.
    /// </summary>
    private Vector3 tmpAimPosition;

    private Vector3 tmpAimRotation;

    /// <summary>
    /// While true, Update keeps easing the camera toward tmpAimPosition and tmpAimRotation; cleared
    /// once the target is reached.
    /// </summary>
    private bool launchCamera;

    /// <summary>
    /// Decides whether MouseOrbitImproved is reset and re-enabled when a transition ends; false
    /// while a panel has the camera.
    /// </summary>
    private bool activeManipulation = true;

    /// <summary>
    /// Initial parameters and sets
    /// </summary>
    private void Start()
    {
        // Listeners are wired here rather than in the inspector, so removing these lines leaves
        // the buttons inert.
        btnMusicSelection.onClick.AddListener(camManipForMusic);
        btnMusicBackToManip.onClick.AddListener(camMusicForManip);
        // The back buttons stay hidden until the open coroutines find the panel's open state.
        btnMusicBackToManip.gameObject.SetActive(false);
        btnConfigBackToManip.gameObject.SetActive(false);
        btnConfigSelection.onClick.AddListener(camManipForConfig);
        btnConfigBackToManip.onClick.AddListener(camConfigForManip);
    }

    /// <summary>
    /// The 3D manipulation camera focuses on the music panel.
    /// </summary>
    public void camManipForMusic()
    {
        // Disables the manipulation controller for this camera
        mainCamera.GetComponentInChildren<MouseOrbitImproved>().enabled = false;
        // Keeps Update from re-enabling the orbit controller when this transition finishes.
        activeManipulation = false;

        // Music Panel opening
        panelMusicOpeningSelection.Play("PanelMusicOpeningAnimation");

        // Launches the camera transition
        tmpAimPosition = camMusicPosition;
        tmpAimRotation = camMusicRotation;
        launchCamera = true;
        // Started by name, so renaming the coroutine method breaks this call silently at runtime.
        StartCoroutine("OpenMusicPanel");
        // Blocks a second click while the panel is open; camMusicForManip restores it.
        btnMusicSelection.interactable = false;
    }

    /// <summary>
    /// Coroutine - When music panel is opened, the panel is placed in last sibling (in 
    /// order that it will be displayed on the top of the others panels).
    /// </summary>
    /// <returns></returns>
    IEnumerator OpenMusicPanel()
    {
        // Waits until the animator reaches the "PanelMusicOpen" state; if that state name is
        // absent, the back button never appears.
        yield return new WaitUntil(() => panelMusicOpeningSelection.GetCurrentAnimatorStateInfo(0).IsName("PanelMusicOpen"));
        panelMusicOpeningSelection.gameObject.transform.SetAsLastSibling();
        btnMusicBackToManip.gameObject.SetActive(true);
    }

    /// <summary>
    /// Back to 3D manipulation despite music panel, allows basic music actions.
    /// </summary>
    public void camMusicForManip()
    {
        panelMusicOpeningSelection.Play("PanelMusicClosingAnimation");
        btnMusicBackToManip.gameObject.SetActive(false);
        tmpAimPosition = camPosition;
        tmpAimRotation = camRotation;
        activeManipulation = true;
        launchCamera = true;
        // Sends the closing panel to the end of the sibling list, on top of the others while it
        // closes.
        panelMusicOpeningSelection.gameObject.transform.SetAsLastSibling();
        btnMusicSelection.interactable = true;
    }

    /// <summary>
    /// The 3D manipulation camera focuses on the configuration panel.
    /// </summary>
    public void camManipForConfig()
    {
        // Disables the manipulation controller for this camera
        mainCamera.GetComponentInChildren<MouseOrbitImproved>().enabled = false;
        activeManipulation = false;

        // Configuration Panel opening
        panelConfigOpeningSelection.Play("PanelConfigOpeningAnimation");

        // Launches the camera transition
        tmpAimPosition = camConfigPosition;
        tmpAimRotation = camConfigRotation;
        launchCamera = true;
        // Started by name, like OpenMusicPanel, so the string must match the method name.
        StartCoroutine("OpenConfigPanel");
        btnConfigSelection.interactable = false;
    }

    /// <summary>
    /// Coroutine - When configuration panel is opened, the panel is placed in last sibling (in 
    /// order that it will be displayed on the top of the others panels).
    /// </summary>
    /// <returns></returns>
    IEnumerator OpenConfigPanel()
    {
        // Waits for the "PanelConfigOpen" state before showing the back button.
        yield return new WaitUntil(() => panelConfigOpeningSelection.GetCurrentAnimatorStateInfo(0).IsName("PanelConfigOpen"));
        panelConfigOpeningSelection.gameObject.transform.SetAsLastSibling();
        btnConfigBackToManip.gameObject.SetActive(true);
    }

    /// <summary>
    /// Back to 3D manipulation despite configuration panel, allows basic music actions.
    /// </summary>
    public void camConfigForManip()
    {
        panelConfigOpeningSelection.Play("PanelConfigClosingAnimation");
        btnConfigBackToManip.gameObject.SetActive(false);
        tmpAimPosition = camPosition;
        tmpAimRotation = camRotation;
        activeManipulation = true;
        launchCamera = true;
        // Sends the closing config panel to the end of the sibling list, on top of the others while
        // it closes.
        panelConfigOpeningSelection.gameObject.transform.SetAsLastSibling();
        btnConfigSelection.interactable = true;
    }

    /// <summary>
    /// Update this instance - lerps camera position depending of its final position.
    /// </summary>
    void Update()
    {
        // Exponential easing: each frame covers a share t of the remaining gap, so the camera
        // slows as it nears the target.
        void LerpTransform(Transform mainCamera, Vector3 newPosition, Quaternion newRotation, float t)
        {
            mainCamera.position = Vector3.Lerp(mainCamera.position, newPosition, t);
            mainCamera.rotation = Quaternion.Lerp(mainCamera.rotation, newRotation, t);
            // if main camera near values (rotation or position) is similar to the position aimed, disables the camera transition
            if (Mathf.Abs(mainCamera.position.x - newPosition.x) < 0.001 &&
                Mathf.Abs(mainCamera.rotation.x - newRotation.x) < 0.001)
            {
                // Completion checks only position x and the quaternion x component; paths that
                // differ only in y or z end by these two checks.
                launchCamera = false;
                if (activeManipulation == true)
                {
                    // The orbit's stored angles are rebuilt from the camera's final pose so it
                    // does not jump back to its old orbit.
                    mainCamera.GetComponentInChildren<MouseOrbitImproved>().reset();
                    mainCamera.GetComponentInChildren<MouseOrbitImproved>().enabled = true;
                }
            }
        }
        // With t = deltaTime * 5, at 60 fps about 8% of the remaining distance is covered each
        // frame.
        if (launchCamera == true) LerpTransform(mainCamera.transform, tmpAimPosition, Quaternion.Euler(tmpAimRotation), Time.deltaTime * 5);
    }
}
