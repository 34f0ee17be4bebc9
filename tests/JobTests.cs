/*
 * Exercises a turntable scene by acting as the user, sending text commands such as click, toggle,
 * drag, key and scroll through Scene.Do and letting time pass with Scene.Wait, then asserting on
 * the state of its components. The helpers Started, Near, Facing and InState are shared by every
 * scene test. The last two tests instead start the built program as a separate process, write the
 * same kind of commands to its standard input and check the lines it prints. Since the tests share
 * static engine state, each one leaves that state as it would be for a fresh scene, such as
 * fullscreen toggled back off.
 */
using System;
using System.Buffers.Binary;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's time, input and screen are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of JOBS.md, acting as the user in the scene that the example builds, then the rules the jobs
/// rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// A new scene after its first frame, as the program starts it.
    /// </summary>
    private static Scene Started()
    {
        var scene = new Scene();
        // Running one frame first means the scene's start-up work is done before any assertion; a
        // test that must change the pose before that frame builds the Scene itself instead.
        PlayerLoop.RunFrame();
        return scene;
    }

    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
        Assert.Equal(expected.z, actual.z, 0.01f);
    }

    /// <summary>
    /// Asserts that the viewer faces the point, and gives its distance to it.
    /// </summary>
    private static float Facing(Transform viewer, Vector3 point)
    {
        // The offset is kept unnormalized so its length is the distance. The viewer must not sit
        // on the point, or normalizing the zero vector gives NaN components and Near fails.
        var to = new System.Numerics.Vector3(point.x - viewer.position.x, point.y - viewer.position.y, point.z - viewer.position.z);
        var direction = System.Numerics.Vector3.Normalize(to);
        Near(new Vector3(direction.X, direction.Y, direction.Z), viewer.forward);
        return to.Length();
    }

    /// <summary>
    /// Only layer 0 is read, and IsName matches the current state by its name.
    /// </summary>
    private static bool InState(Animator animator, string state) => animator.GetCurrentAnimatorStateInfo(0).IsName(state);

    /// <summary>
    /// The two panels sit on opposite sides, so the focused camera x mirrors: 5.5 for Music, -5.5
    /// for Config.
    /// </summary>
    [Theory]
    [InlineData("Music", 5.5f)]
    [InlineData("Config", -5.5f)]
    public void PanelFocusMovesTheCameraToThePanelAndBack(string name, float x)
    {
        var scene = Started();
        var camera = scene.cameras.mainCamera.transform;
        var panel = scene.named["Panel" + name].GetComponent<Animator>();
        var button = scene.named[name].GetComponent<Button>();
        var back = scene.named[name + "Back"];
        Assert.False(back.activeSelf);
        // A rest pose that looks down at the turntable, which the orbit must take up as it is.
        scene.cameras.camRotation = new Vector3(10, 0, 0);
        // Rotating (0, 0, -7) by a pitch of 10 degrees gives about (0, 1.22, -6.89), so the saved
        // pose is 7 units from the target, above and behind it. The drag and scroll then give the
        // orbit angles and speed that must not survive the panel round trip.
        scene.cameras.camPosition = Quaternion.Euler(10, 0, 0) * new Vector3(0, 0, -7) + scene.orbit.target.position;
        scene.Do("drag 0 0.01 0.01 0.1");
        scene.Do("scroll 0.1");

        // Clicking takes effect within the command: the orbit stops and the button locks before
        // any time passes.
        scene.Do("click " + name);
        Assert.False(scene.orbit.enabled);
        Assert.True(InState(panel, "Panel" + name + "OpeningAnimation"));
        Assert.False(button.interactable);
        // Three seconds lets the camera finish its move to the panel's pose.
        scene.Wait(3);
        Near(new Vector3(x, 2.92f, -4.562f), camera.position);
        Near(new Vector3(30, 330, 0), camera.eulerAngles);
        Assert.True(back.activeSelf);
        // The open panel is drawn on top of the others.
        Assert.Equal(panel.transform.parent.childCount - 1, panel.transform.GetSiblingIndex());
        Assert.False(scene.orbit.enabled);

        scene.Do($"click {name}Back");
        Assert.True(InState(panel, "Panel" + name + "ClosingAnimation"));
        Assert.False(back.activeSelf);
        Assert.True(button.interactable);
        // The panel is still last among its siblings while it closes, so its closing animation
        // stays drawn over the others.
        Assert.Equal(panel.transform.parent.childCount - 1, panel.transform.GetSiblingIndex());
        scene.Wait(3);
        // After closing, the camera is back at the saved rest position, not wherever the orbit
        // left it.
        Near(scene.cameras.camPosition, camera.position);
        Assert.True(scene.orbit.enabled);
        // The orbit takes up from the camera's pose, without its old angles and speed.
        scene.Wait(1);
        Near(scene.cameras.camPosition, camera.position);
        // A pitch of 10 degrees gives a forward of about (0, -0.17, 0.98), so the camera still
        // looks down at the turntable one second later.
        Near(Quaternion.Euler(10, 0, 0) * new Vector3(0, 0, 1), camera.forward);
    }

    [Fact]
    public void PowerOnPlaysTheMainMusicAndPowerOffStopsIt()
    {
        var scene = Started();
        var turntable = scene.turntable;
        var audio = turntable.audioSourceTurnable;
        var disc = turntable.discPictureMaterial;
        // The lid is opened and given two seconds before power is tried.
        scene.Do("toggle OpenClose");
        scene.Wait(2);
        disc.SetTexture("_MainTex", scene.music.vinylPicture[1]);
        Assert.Equal(turntable.colorLedTurnOff, turntable.matLed.color);

        scene.Do("toggle OnOff");
        Assert.Equal(turntable.colorLedTurnOn, turntable.matLed.color);
        Assert.Same(turntable.vynilTextureBase, disc.GetTexture("_MainTex"));
        // Power-on first plays the switch sound, and only after about two seconds the main music.
        Assert.Same(turntable.interuptorOnOff, audio.clip);
        Assert.True(audio.isPlaying);
        scene.Wait(2.1f);
        Assert.Same(turntable.mainMusique, audio.clip);
        Assert.True(audio.isPlaying);

        // Power-off plays the switch sound again and sends the turntable animator to its stopping
        // state.
        scene.Do("toggle OnOff");
        Assert.Equal(turntable.colorLedTurnOff, turntable.matLed.color);
        Assert.Same(turntable.interuptorOnOff, audio.clip);
        Assert.True(audio.isPlaying);
        Assert.True(InState(turntable.animatorTurnable, "stopping"));

        // Back on, the record plays to its end, and the toggle goes off by itself.
        scene.Wait(1.1f);
        scene.Do("toggle OnOff");
        scene.Wait(2.1f);
        Assert.Same(turntable.mainMusique, audio.clip);
        scene.Wait(20);
        Assert.False(turntable.toggleOnOff.isOn);
        Assert.Equal(turntable.colorLedTurnOff, turntable.matLed.color);
        Assert.Same(turntable.interuptorOnOff, audio.clip);
    }

    [Fact]
    public void OpeningShowsThePanelsAndClosingPowersDown()
    {
        var scene = Started();
        var turntable = scene.turntable;
        scene.Do("toggle OpenClose");
        // The panels start showing at once, while the stand needs about a second to reach its open
        // state.
        Assert.True(InState(turntable.animatorMusicAndConfigPanels, "DisplayMusicAndConfigPanels"));
        scene.Wait(1.1f);
        Assert.True(InState(turntable.animatorTurnable, "standOpen"));
        scene.Do("toggle OnOff");
        scene.Wait(2.1f);
        Assert.True(turntable.audioSourceTurnable.isPlaying);

        // Closing the lid while music plays also powers down: the toggle turns off, the LED goes
        // dark and the switch sound plays.
        scene.Do("toggle OpenClose");
        Assert.True(InState(turntable.animatorMusicAndConfigPanels, "HideMusicAndConfigPanels"));
        Assert.False(turntable.toggleOnOff.isOn);
        Assert.Equal(turntable.colorLedTurnOff, turntable.matLed.color);
        Assert.Same(turntable.interuptorOnOff, turntable.audioSourceTurnable.clip);
        Assert.True(InState(turntable.animatorTurnable, "beforeClosing"));
        scene.Wait(1.1f);
        Assert.True(InState(turntable.animatorTurnable, "closed"));
    }

    [Fact]
    public void InfoPanelShowsAfterOneSecondForTen()
    {
        var scene = Started();
        var info = scene.turntable.infoPanelManipulation;
        // The waits bracket the timings: at 0.9 s the panel is hidden, at 1.1 s shown, at 10.9 s
        // still shown, and at 11.1 s hidden again.
        scene.Wait(0.9f);
        Assert.False(info.activeSelf);
        scene.Wait(0.2f);
        Assert.True(info.activeSelf);
        scene.Wait(9.8f);
        Assert.True(info.activeSelf);
        scene.Wait(0.2f);
        Assert.False(info.activeSelf);
    }

    [Fact]
    public void NextAndPreviousTurnTheCarouselAndPickTheFirstSleeve()
    {
        var scene = Started();
        var music = scene.music;
        // At start the sleeve images follow the order of sleevePicture, and the first legend and
        // the base vinyl texture are shown.
        Assert.Equal(music.sleevePicture, music.sleeve.Select(sleeve => sleeve.GetComponent<Image>().sprite));
        Assert.Equal(music.legends[0], music.legendMusic.text);
        Assert.Same(music.vynilTextureBase, music.vinylMaterialPicture.GetTexture("_MainTex"));

        // Previous from the start wraps round to the last sleeve.
        scene.Do("click Previous");
        // The sleeve in child position 0 is the picked one; after Previous that is the fifth,
        // index 4.
        Assert.Equal("Sleeve5", music.panelSleeves.transform.GetChild(0).name);
        Picked(4);
        // Five Next clicks from index 4 wrap round to 0 and then step through 1 to 4, checking
        // each pick on the way.
        for (int i = 0; i < 5; i++)
        {
            scene.Do("click Next");
            Assert.Equal(music.sleeve[i].name, music.panelSleeves.transform.GetChild(0).name);
            Picked(i);
        }
        // Picking only loads the clip; playback starts about two seconds after the last pick, with
        // music[4].
        Assert.False(music.audioSource.isPlaying);
        scene.Wait(2.1f);
        Assert.True(music.audioSource.isPlaying);
        Assert.Same(music.music[4], music.audioSource.clip);

        void Picked(int i)
        {
            Assert.Equal(music.legends[i], music.legendMusic.text);
            Assert.Same(music.music[i], music.audioSource.clip);
            Assert.Same(music.vinylPicture[i], music.vinylMaterialPicture.GetTexture("_MainTex"));
        }
    }

    [Fact]
    public void DragKeysAndZoomOrbitTheCameraFacingTheTarget()
    {
        // The scene is built without Started so the camera's rotation can be set before the
        // orbit's first frame.
        var scene = new Scene();
        var orbit = scene.orbit;
        var camera = orbit.transform;
        // A camera that starts turned sideways and looking down keeps its pose.
        camera.rotation = Quaternion.Euler(10, 90, 0);
        PlayerLoop.RunFrame();
        Near(new Vector3(10, 90, 0), camera.eulerAngles);
        // Dragging hides both hint texts and raises the yaw above 1, while the camera stays 7
        // units from the target and faces it.
        scene.Do("drag 0 0.01 0 0.1");
        Assert.False(orbit.openCloseText.activeSelf);
        Assert.False(orbit.onOffText.activeSelf);
        Assert.True(orbit.y > 1);
        Assert.Equal(7, Facing(camera, orbit.target.position), 2);
        var yaw = orbit.y;
        scene.Do("key LeftArrow 0.5");
        Assert.True(orbit.y < yaw);
        yaw = orbit.y;
        scene.Do("key RightArrow 1");
        Assert.True(orbit.y > yaw);

        scene.Do("key UpArrow 0.5");
        // An Up arrow press leaves the pitch between 1 and 20 degrees, looking down, with the
        // camera above the target.
        Assert.InRange(camera.eulerAngles.x, 1, 20);
        Assert.True(camera.position.y > orbit.target.position.y);

        // Scrolling shortens the distance from 7 to 5, and the drag whose first field is 1
        // shortens it further to 2, with the camera still facing the target.
        scene.Do("scroll 0.1");
        Assert.Equal(5, orbit.distance, 2);
        scene.Do("drag 1 0 0.1 0.1");
        Assert.Equal(2, orbit.distance, 2);
        Assert.Equal(2, Facing(camera, orbit.target.position), 2);
    }

    [Fact]
    public void LongDragAndZoomStayWithinTheLimits()
    {
        var scene = Started();
        var orbit = scene.orbit;
        scene.Do("drag 0 0 -1 5");
        // The camera's pitch is the negation of the orbit's vertical angle, so a limit of -20
        // would appear as 20 and a limit of 80 as 280.
        Assert.Equal(-orbit.yMinLimit, orbit.transform.eulerAngles.x, 2);
        scene.Do("key DownArrow 20");
        Assert.Equal(360 - orbit.yMaxLimit, orbit.transform.eulerAngles.x, 2);
        scene.Do("scroll -10");
        // However far the scroll or drag goes, the distance stops exactly at distanceMax or
        // distanceMin.
        Assert.Equal(orbit.distanceMax, orbit.distance);
        scene.Do("drag 1 0 1 5");
        Assert.Equal(orbit.distanceMin, orbit.distance);
        Assert.Equal(orbit.distanceMin, Facing(orbit.transform, orbit.target.position), 2);
    }

    [Fact]
    public void ClampAngleFoldsOneTurnThenClamps()
    {
        Assert.Equal(-10, MouseOrbitImproved.ClampAngle(-370, -20, 80));
        Assert.Equal(10, MouseOrbitImproved.ClampAngle(370, -20, 80));
        // A single fold of -800 gives -440, still below -20, so the clamp returns -20; the angle
        // is not reduced turn by turn.
        Assert.Equal(-20, MouseOrbitImproved.ClampAngle(-800, -20, 80));
        // 100 is within one turn, so it is not folded and is clamped straight to 80.
        Assert.Equal(80, MouseOrbitImproved.ClampAngle(100, -20, 80));
    }

    [Fact]
    public void SpotlightFacesItsTargetEveryFrame()
    {
        var scene = Started();
        Facing(scene.spotlight.transform, scene.spotlight.target.position);
        scene.spotlight.target.position = new Vector3(3, 0, 4);
        // A tenth of a second is enough for the spotlight to turn to the moved target.
        scene.Wait(0.1f);
        Facing(scene.spotlight.transform, scene.spotlight.target.position);
    }

    [Fact]
    public void LanguageSwitchesEveryLabelAndBack()
    {
        var scene = Started();
        var labels = scene.translations.textsTranslated;
        var button = scene.translations.textBtnLanguage;
        // The labels start in French.
        Assert.Equal("Musique", labels[0].GetComponent<TextMeshProUGUI>().text);

        scene.Do("click Language");
        // Clicking steps to language 2 of 2, and the button then shows FR, the language the next
        // click returns to.
        Assert.Equal(2, Translations.getCurrentLanguage());
        Assert.Equal(2, Translations.getNumberOfLanguages());
        Assert.Equal("FR", button.text);
        Assert.Equal("Music", labels[0].GetComponent<TextMeshProUGUI>().text);
        // A label with no TextMeshPro text falls back to its legacy Text.
        Assert.Null(labels[2].GetComponent<TextMeshProUGUI>());
        Assert.Equal("Colour", labels[2].GetComponent<Text>().text);

        // A second click wraps back to language 1.
        scene.Do("click Language");
        Assert.Equal(1, Translations.getCurrentLanguage());
        Assert.Equal("EN", button.text);
        Assert.Equal("Couleur", labels[2].GetComponent<Text>().text);
    }

    [Fact]
    public void ModelOnGivesItsColoursAndNameOffChangesNothing()
    {
        var scene = Started();
        var (model1, model2) = (scene.models[0], scene.models[1]);
        // At start model 1's colours and French name are already applied.
        Assert.Equal(model1.colorForMaterial, model1.materialTurntable.Select(part => part.color));
        Assert.Equal(model1.nameForModelFr, model1.legendModel.text);

        // Switching to English first is what makes the second model's legend use nameForModelEn.
        scene.Do("click Language");
        scene.Do("toggle Model2");
        Assert.Equal(model2.colorForMaterial, model2.materialTurntable.Select(part => part.color));
        Assert.Equal(model2.nameForModelEn, model2.legendModel.text);
        // After this toggle, model 2's colours and English name stay as they were.
        scene.Do("toggle Model1");
        Assert.Equal(model2.colorForMaterial, model2.materialTurntable.Select(part => part.color));
        Assert.Equal(model2.nameForModelEn, model2.legendModel.text);
    }

    [Fact]
    public void ColorButtonPicksAnyColourOfTheListForBoth()
    {
        var scene = Started();
        var colors = scene.colors;
        // Camera background and ground both start on the first listed colour.
        Assert.Equal(colors.backgroundColor[0], colors.mainCamera.backgroundColor);
        Assert.Equal(colors.backgroundColor[0], colors.groundGradiantMaterial.color);
        var picked = Enumerable.Range(0, 200).Select(_ =>
        {
            scene.Do("click Color");
            Assert.Equal(colors.mainCamera.backgroundColor, colors.groundGradiantMaterial.color);
            return colors.mainCamera.backgroundColor;
        }).ToHashSet();
        // Every listed colour must come up at least once in the 200 clicks, and no colour outside
        // the list may appear.
        Assert.True(picked.SetEquals(colors.backgroundColor));
    }

    [Fact]
    public void FullscreenFollowsTheToggleAndItsIcon()
    {
        var scene = Started();
        var icon = scene.fullscreenIcon;
        Assert.Same(icon.offSprite, icon.icon.GetComponent<Image>().sprite);
        scene.Do("toggle Fullscreen");
        Assert.True(Screen.fullScreen);
        Assert.Same(icon.onSprite, icon.icon.GetComponent<Image>().sprite);
        // Toggling back leaves the static Screen.fullScreen windowed for the tests that follow.
        scene.Do("toggle Fullscreen");
        Assert.False(Screen.fullScreen);
        Assert.Same(icon.offSprite, icon.icon.GetComponent<Image>().sprite);
    }

    /// <summary>
    /// Runs the program on the input, standard input left open, and gives the lines it printed once it ended.
    /// </summary>
    private static string[] RunProgram(string input)
    {
        // Example.dll is run from the test assembly's own output folder.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using var program = Process.Start(start);
        // Standard input is never closed, so the program has to end through its own Quit command
        // rather than at the end of input.
        program.StandardInput.Write(input);
        program.StandardInput.Flush();
        // Output is read asynchronously before waiting, so the program cannot block on a full
        // output pipe while the test waits for it to exit.
        var output = program.StandardOutput.ReadToEndAsync();
        // WaitForExit returns false if the program is still running after 20 seconds, which fails
        // the test.
        Assert.True(program.WaitForExit(20000));
        // Splitting drops empty entries, so the trailing newline adds no empty line.
        return output.Result.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void ScreenshotOpensThePngOfTheScreenAtTheEndOfTheFrame()
    {
        // The screenshot is taken at the end of the frame, so the error for the bogus line is
        // printed before its two lines.
        var lines = RunProgram("press Screenshot\nbogus\nwait 0.1\nclick Quit\n");
        Assert.Equal(3, lines.Length);
        Assert.StartsWith("unknown command", lines[0]);
        Assert.StartsWith("data:image/png;base64,", lines[1]);
        Assert.Equal("openWindow: " + lines[1], lines[2]);
        var png = Convert.FromBase64String(lines[1].Substring("data:image/png;base64,".Length));
        // A PNG begins with the byte 0x89 followed by the letters PNG.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
        // The scene's screen is 640 x 360.
        Assert.Equal(640, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
        Assert.Equal(360, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        // Nothing is printed, so the show command after Quit is never run.
        Assert.Empty(RunProgram("click Quit\nshow\n"));
    }
}
