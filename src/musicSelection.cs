using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Allows to execute different actions linked to the music selection panel
/// (next and previous).
/// </summary>
public class musicSelection : MonoBehaviour
{
    /// <summary>
    /// The animator for the turntable.
    /// </summary>
    public Animator animatorTurnable;

    /// <summary>
    /// The "next" button.
    /// </summary>
    public Button btnNext;

    /// <summary>
    /// The "preview" button.
    /// </summary>
    public Button btnPreview;

    /// <summary>
    /// The sleeve panel with all the different sleeves pictures.
    /// </summary>
    public GameObject panelSleeves;

    /// <summary>
    /// The list of the different sleeves gameobject.
    /// </summary>
    public GameObject[] sleeve;

    /// <summary>
    /// The list of the different gameobjects sleeve pictures.
    /// </summary>
    public Sprite[] sleevePicture;

    /// <summary>
    /// The list of the music legends - title, author and year.
    /// </summary>
    public string[] legends;
    
    /// <summary>
    /// The list of music projected on the turntable.
    /// </summary>
    public AudioClip[] music;

    /// <summary>
    /// The audio resource playing on the turntable.
    /// </summary>
    public AudioSource audioSource;

    /// <summary>
    /// The vinyl material used on the turntable.
    /// </summary>
    public Material vinylMaterialPicture;

    /// <summary>
    /// The vinyl base texture used on the turntable (default turntable without picture).
    /// </summary>
    public Texture vynilTextureBase;

    /// <summary>
    /// The list of vinyl pictures textures used on the turntable.
    /// </summary>
    public Texture[] vinylPicture;

    /// <summary>
    /// The legend music panel.
    /// </summary>
    public TextMeshProUGUI legendMusic;

    /// <summary>
    /// A flag used in code.
    /// </summary>
    public bool checkForChangeMusique;

    /// <summary>
    /// Start this instance. Set button events listeners.
    /// </summary>
    void Start()
    {
        btnNext.onClick.AddListener(nextSleeve);
        btnPreview.onClick.AddListener(previewSleeve);
        // Requires legends to have at least one entry.
        legendMusic.text = legends[0];
        vinylMaterialPicture.SetTexture("_MainTex", vynilTextureBase);
        for (int i = 0; i < sleeve.Length; i++)
        {
            // sleevePicture must be at least as long as sleeve.
            sleeve[i].GetComponentInChildren<Image>().sprite = sleevePicture[i];
        }
    }

    /// <summary>
    /// Manage the music and legend panunder given sleeves (picture at the top of the panel).
    /// </summary>
    public void nextSleeve()
    {
        // Rotates the sleeve carousel: the first child moves to the end, so a new sleeve is first.
        panelSleeves.transform.GetChild(0).SetAsLastSibling();
        selectionMusic();
    }

    /// <summary>
    /// Manage the music and legend panel under given sleeves (picture at the top of the panel).
    /// </summary>
    public void previewSleeve()
    {
        // Rotates the other way: the last child becomes first.
        panelSleeves.transform.GetChild(panelSleeves.transform.childCount - 1).SetAsFirstSibling();
        selectionMusic();
    }

    /// <summary>
    /// Selection of the sleeve - the music is launched, stop and replay and a new legend is shown.
    /// </summary>
    public void selectionMusic()
    {
        audioSource.Stop();
        // Rebind resets the animator so that "standOpen" starts cleanly before the track changes.
        animatorTurnable.Rebind();
        animatorTurnable.SetBool("animatorParameterOnOff", false);
        animatorTurnable.Play("standOpen");
        // The track is picked by matching the first child's name against sleeve names, so names
        // must be unique and only five sleeves are checked.
        if (panelSleeves.transform.GetChild(0).name == sleeve[0].name)
        {
            legendMusic.text = legends[0];
            audioSource.clip = music[0];
            vinylMaterialPicture.SetTexture("_MainTex", vinylPicture[0]);
        }
        else if (panelSleeves.transform.GetChild(0).name == sleeve[1].name)
        {
            legendMusic.text = legends[1];
            audioSource.clip = music[1];
            vinylMaterialPicture.SetTexture("_MainTex", vinylPicture[1]);

        }
        else if (panelSleeves.transform.GetChild(0).name == sleeve[2].name)
        {
            legendMusic.text = legends[2];
            audioSource.clip = music[2];
            vinylMaterialPicture.SetTexture("_MainTex", vinylPicture[2]);
        }
        else if (panelSleeves.transform.GetChild(0).name == sleeve[3].name)
        {
            legendMusic.text = legends[3];
            audioSource.clip = music[3];
            vinylMaterialPicture.SetTexture("_MainTex", vinylPicture[3]);
        }
        else if (panelSleeves.transform.GetChild(0).name == sleeve[4].name)
        {
            legendMusic.text = legends[4];
            audioSource.clip = music[4];
            vinylMaterialPicture.SetTexture("_MainTex", vinylPicture[4]);
        }
        // Sets up the replay; the music starts in Update once the animator reaches "playing".
        animatorTurnable.SetBool("animatorParameterOnOff", true);
        animatorTurnable.Play("preparation");
        checkForChangeMusique = true;
    }

    /// <summary>
    /// Determines whether the animator is playing.
    /// </summary>
    /// <param name="stateName">The animator state name to considere.</param>
    /// <returns></returns>
    private bool AnimatorIsPlaying(string stateName)
    {
        return animatorTurnable.GetCurrentAnimatorStateInfo(0).IsName(stateName);
    }

    /// <summary>
    /// Update this instance - when new selected music launches the new music.
    /// </summary>
    void Update()
    {
        if (checkForChangeMusique == true && AnimatorIsPlaying("playing"))
        {
            // Plays the clip picked in selectionMusic, once per selection.
            audioSource.Play();
            checkForChangeMusique = false;
        }
    }
}
