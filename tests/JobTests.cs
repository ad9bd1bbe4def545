/*
 * Plays whole jobs through Program's commands, then checks what they print and where objects end
 * up. Each test points Console at its own writer and calls Boot. Play clears that writer before it
 * runs its commands, so an assertion sees only the lines printed during that one call. Boot does
 * not touch PlayerPrefs, LevelCounter or the LANG variable.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, played through the start's scenes and commands.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
        Program.Boot();
    }

    string Play(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) Program.Run(command);
        return output.ToString();
    }

    static Vector3 At(string name) => Program.Find(name).transform.position;
    static Camera Background => Program.Find("BackgroundCam").GetComponent<Camera>();
    static float Alpha => GUI.drawn.Select(d => d.color.a).LastOrDefault();

    [Fact]
    public void MenuTapsLoadTheirScenes()
    {
        // Pixel (10, 10) hits no button, so no scene loads.
        Assert.DoesNotContain("[scene]", Play("tap 10 10"));
        string help = Play("tap help");
        Assert.Contains("[sound] back", help);
        // The help tap plays the back clip, but no load shows up in its own frames; the load
        // appears only within the following second.
        Assert.DoesNotContain("[scene]", help);
        Assert.Contains("[scene] HelpSite", Play("wait 1"));
        Program.Boot();
        Assert.Contains("[scene] ChooseGame", Play("tap ChooseLevel", "wait 1"));
        Assert.Contains("[scene] SpaceWorld", Play("tap SpaceWorld", "wait 1"));
    }

    [Fact]
    public void LevelButtonLoadsOnceItsClipHasPlayed()
    {
        Play("tap ChooseLevel", "wait 1");
        // The click clip lasts 1 s (44100 samples at 44100 Hz). Half a second after the press no
        // scene has loaded yet, and 0.6 s more takes play past that point.
        string pressed = Play("press Savanne", "wait 0.5");
        Assert.Contains("[sound] click", pressed);
        Assert.DoesNotContain("[scene]", pressed);
        Assert.Contains("[scene] Savanne", Play("wait 0.6"));
        Play("key Escape");
        // Without a clip, the press loads the world within this one call.
        Program.Find("LoadLevel").GetComponent<AudioSource>().clip = null;
        Assert.Contains("[scene] AirTown", Play("press AirTown"));
    }

    [Fact]
    public void HelpShowsTheSystemLanguageAndEscapeReturns()
    {
        // The stub reads LANG each time systemLanguage is asked for.
        Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
        Assert.Contains("Honky Hund", Play("tap help", "wait 1"));
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Assert.Contains("Dobby Dog", Play("key Escape", "tap help", "wait 1"));
        Assert.Contains("[scene] MainMenue", Play("key Escape"));
    }

    [Fact]
    public void ChooserLoadsSavedCountsAndEscapeReturns()
    {
        // Set before the chooser is built, and the assertion needs the chooser to read it into
        // LevelCounter.
        PlayerPrefs.SetInt("airTown", 3);
        Play("tap ChooseLevel", "wait 1");
        Assert.Equal(3, LevelCounter.airTown);
        Assert.Contains("[scene] MainMenue", Play("key Escape"));
    }

    [Fact]
    public void TheFirstMusicManagerSurvivesMenuReloads()
    {
        GameMusicManager first = GameMusicManager.Instance;
        Play("tap help", "wait 1", "key Escape");
        Assert.Same(first, Host.Objects.Select(o => o.GetComponent<GameMusicManager>()).Single(m => m != null));
    }

    // Where FindDog hides the dog at an element of NorthPole.
    static Vector3 Hiding(GameObject element)
    {
        Vector3 p = element.transform.position;
        float[] offset = PositionenNorthPole.ErmittlePositionen(element.name);
        return new Vector3(p.x + offset[0], p.y + offset[1], p.z);
    }

    [Fact]
    public void FoundDogWinsFadesAndHidesElsewhere()
    {
        Play("tap ChooseLevel", "wait 1", "tap NorthPole", "wait 1");
        GameObject[] elements = new[] { "Baer3", "Pingu10", "Robben1" }.Select(Program.Find).ToArray();
        // Single also checks that exactly one element's hiding spot matches the dog.
        GameObject spot = elements.Single(e => Hiding(e).Equals(At("Dog")));
        string found = Play("tap Dog");
        Assert.Contains("[sound] win", found);
        Assert.Contains("[animator] Stern: correct", found);
        // 3.5 s after the find, the overlay is at full alpha and the dog stands at one of the
        // other elements.
        Play("wait 3.5");
        Assert.Equal(1f, Alpha);
        Assert.Contains(elements.Where(e => e != spot), e => Hiding(e).Equals(At("Dog")));
        // 5 s later the fade back has ended, so nothing is drawn and Alpha reads 0.
        Play("wait 5");
        Assert.Equal(0f, Alpha);
        Assert.Contains("[sound] win", Play("click Dog"));
        Assert.Contains("[scene] ChooseGame", Play("key Escape"));
    }

    [Fact]
    public void HintsComeAfter45SecondsThenEvery15()
    {
        Play("tap ChooseLevel", "wait 1", "tap Savanne", "wait 1");
        // At 44 s there is still no hint, and the next 1.5 s take play past the 45 s mark.
        Assert.DoesNotContain("[sound] help", Play("wait 44"));
        string hint = Play("wait 1.5");
        Assert.Contains("[sound] help", hint);
        Assert.Contains("[animator] Stern: correct", hint);
        Assert.Equal(At("Dog"), At("Stern"));
        // The next hint comes 15 s after the first: none within 14 s, then one in the second
        // after.
        Assert.DoesNotContain("[sound] help", Play("wait 14"));
        Assert.Contains("[sound] help", Play("wait 1"));
    }

    [Fact]
    public void PinchZoomsAndDragPansBothCamerasWithinBounds()
    {
        Play("tap ChooseLevel", "wait 1", "tap WaterWorld", "wait 1");
        Vector3 start = At("Main Camera");
        Play("pinch 100", "drag -200 0");
        // A 100 px pinch narrows the view from 60 to 55 degrees, and at that zoom a 200 px drag
        // leaves the camera where it was.
        Assert.Equal(55f, Camera.main.fieldOfView, 3);
        Assert.Equal(start, At("Main Camera"));
        // A wide pinch stops at 30 degrees and a long drag ends at x 0.9, y 1.8, with the
        // background camera kept on the main one.
        Play("pinch 1000", "drag -5000 -5000");
        Assert.Equal(30f, Camera.main.fieldOfView);
        Assert.Equal(30f, Background.fieldOfView);
        Assert.Equal(0.9f, At("Main Camera").x, 3);
        Assert.Equal(1.8f, At("Main Camera").y, 3);
        Assert.Equal(At("Main Camera"), At("BackgroundCam"));
    }

    [Fact]
    public void ZoomingOutAndDoubleTapReturnBothCameras()
    {
        Play("tap ChooseLevel", "wait 1", "tap AirTown", "wait 1");
        Vector3 start = At("Main Camera");
        Play("pinch 200", "drag -100 0");
        Assert.NotEqual(start, At("Main Camera"));
        // Pinching back out returns both cameras to the start, as doubletap does below even after
        // panning.
        Play("pinch -100");
        Assert.Equal(start, At("Main Camera"));
        Assert.Equal(start, At("BackgroundCam"));
        Play("pinch 100", "drag -100 0");
        Assert.NotEqual(start, At("BackgroundCam"));
        Play("doubletap");
        Assert.Equal(60f, Camera.main.fieldOfView);
        Assert.Equal(60f, Background.fieldOfView);
        Assert.Equal(start, At("Main Camera"));
        Assert.Equal(start, At("BackgroundCam"));
    }

    [Fact]
    public void MouseDragPansAndWheelZoomsBothCameras()
    {
        Play("tap ChooseLevel", "wait 1", "tap SpaceWorld", "wait 1", "pinch 200");
        Vector3 start = At("Main Camera");
        Play("mousedrag -100 0");
        // Dragging the mouse left moves both cameras right, in step.
        Assert.True(At("Main Camera").x > start.x);
        Assert.Equal(At("Main Camera"), At("BackgroundCam"));
        Play("scroll 100");
        Assert.Equal(45f, Camera.main.fieldOfView, 3);
        Assert.Equal(45f, Background.fieldOfView, 3);
    }
}
