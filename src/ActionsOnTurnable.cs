using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Allows to execute different actions linked to the turntable.
/// </summary>
public class ActionsOnTurnable : MonoBehaviour
{
    [Header("Main variables")]

    /// <summary>
    /// The animator attach to the turnable.
    public Animator animatorTurnable;

    /// <summary>
    /// The animator attach to the music and config panels (upstage openning and closing).
    /// </summary>
    public Animator animatorMusicAndConfigPanels;

    /// <summary>
    /// The base texture of the turntable (without showing a picture).
    /// </summary>
    public Texture vynilTextureBase;

    /// <summary>
    /// The disc picture material.
    /// </summary>
    public Material discPictureMaterial;

    /// <summary>
    /// The panel used to display infos during 3D camera manipulation.
    /// </summary>
    public GameObject infoPanelManipulation;

    [Header("On Off")]

    /// <summary>
    /// A toggle to activate or not the turnable
    /// </summary>
    public Toggle toggleOnOff;

    /// <summary>
    /// The material used to show light on the top of the turntable.
    /// </summary>
    public Material matLed;

    /// <summary>
    /// The color of light if ON.
    /// </summary>
    public Color colorLedTurnOn;

    /// <summary>
    /// The intensity of light if ON.
    /// </summary>
    public float intensityLedTurnOn;

    /// <summary>
    /// The color of light if OFF.
    /// </summary>
    public Color colorLedTurnOff;

    /// <summary>
    /// The intensity of light if OFF.
    /// </summary>
    public float intensityLedTurnOff;

    [Header("Open Close")]

    /// <summary>
    /// A toggle to open or close the turntable.
    /// </summary>
    public Toggle toggleOpenClose;

    [Header("Sounds")]

    /// <summary>
    /// The turntable audio source.
    /// </summary>
    public AudioSource audioSourceTurnable;

    /// <summary>
    /// The sound of the On/Off interuptor turntable.
    /// </summary>
    public AudioClip interuptorOnOff;

    /// <summary>
    /// The selected music.
    /// </summary>
    public AudioClip mainMusique;

    /// <summary>
    /// A flag used in the code.
    /// </summary>
    public bool checkForLaunchMusique;

    /// <summary>
    /// A flag used in the code.
    /// </summary>
    public bool checkForStopping;

    /// <summary>
    /// Start this instance and initialize default values.
    /// </summary>
    void Start()
    {
        // Update launches the music only after the animator reaches "playing", and only while this
        // flag is set.
        checkForLaunchMusique = false;
        checkForStopping = false;
        matLed.color = colorLedTurnOff;
        toggleOnOff.onValueChanged.AddListener(launchTurnable);
        toggleOpenClose.onValueChanged.AddListener(openCloseTurnable);
        // The info panel appears after 1 s and hides 10 s later.
        StartCoroutine(infoPanel(1f));
    }

    /// <summary>
    /// Coroutine - The information panel appears and disapears after a few time.
    /// </summary>
    /// <param name="waitTime">Wait time before panel appearance.</param>
    /// <returns></returns>
    IEnumerator infoPanel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        infoPanelManipulation.SetActive(true);
        // Visible time scales with waitTime: ten times the initial delay.
        yield return new WaitForSeconds(waitTime * 10);
        infoPanelManipulation.SetActive(false);
    }

    /// <summary>
    /// Launches the turntable with the animator, power and wait for the other sounds.
    /// </summary>
    /// <param name="value">Value of the toggle (on/off).</param>
    public void launchTurnable(bool value)
    {
        animatorTurnable.SetBool("animatorParameterOnOff", value);
        if (value == true)
        {
            matLed.color = colorLedTurnOn;
            // Resets the disc to the plain texture when powering on.
            discPictureMaterial.SetTexture("_MainTex", vynilTextureBase);
            checkForLaunchMusique = true;
        }
        else
        {
            matLed.color = colorLedTurnOff;
            checkForLaunchMusique = false;
            // The music stops at once rather than waiting for the animator.
            stopMusic();
            animatorTurnable.Play("stopping");
        }
        // The switch sound plays on both on and off, after stopMusic so that it is not cut.
        powerTurnable();
    }

    /// <summary>
    /// Opens or closes the turntable with the animator and the panel animator.
    /// </summary>
    /// <param name="value">Value of the toggle (open/close).</param>
    public void openCloseTurnable(bool value)
    {
        animatorTurnable.SetBool("animatorParameterOpenClose", value);
        if (value == true)
        {
            animatorMusicAndConfigPanels.Play("DisplayMusicAndConfigPanels");
        }
        else
        {
            animatorMusicAndConfigPanels.Play("HideMusicAndConfigPanels");
            // Turning off the toggle fires launchTurnable(false), so closing also powers down,
            // stops music and plays "stopping".
            toggleOnOff.isOn = false;
            // Plays after the power-off chain above, overriding the "stopping" state it started.
            animatorTurnable.Play("beforeClosing");
        }
    }

    /// <summary>
    /// Allows turning on the turntable with the on/off interuptor sound.
    /// </summary>
    public void powerTurnable()
    {
        audioSourceTurnable.clip = interuptorOnOff;
        audioSourceTurnable.Play();
    }

    /// <summary>
    /// Allows turning on the turntable with the music sound.
    /// </summary>
    public void launchMusic()
    {
        audioSourceTurnable.clip = mainMusique;
        audioSourceTurnable.Play();
    }

    /// <summary>
    /// Stops the turntable music and clears the audio clip.
    /// </summary>
    public void stopMusic()
    {
        audioSourceTurnable.Stop();
        // Clearing the clip means a later Play() without a new clip plays nothing.
        audioSourceTurnable.clip = null;
    }

    /// <summary>
    /// Determines if the animator of turntable is playing.
    /// </summary>
    /// <param name="stateName">The animator state name to considere.</param>
    /// <returns></returns>
    private bool AnimatorIsPlaying(string stateName)
    {
        return animatorTurnable.GetCurrentAnimatorStateInfo(0).IsName(stateName);
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // Music starts on the first frame the animator is in "playing"; the flag makes it fire
        // once per power-on.
        if (checkForLaunchMusique == true && AnimatorIsPlaying("playing"))
        {
            launchMusic();
            checkForLaunchMusique = false;
            checkForStopping = true;
        }
        // When the animator reaches "stopping" after music started, the toggle is switched off,
        // which runs launchTurnable(false).
        if (checkForStopping == true && AnimatorIsPlaying("stopping"))
        {
            toggleOnOff.isOn = false;
            checkForStopping = false;
        }
    }
}
