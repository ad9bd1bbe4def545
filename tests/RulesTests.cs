/*
 * Tests check the offsets ErmittlePositionen returns for object names, a camera fade's alpha over
 * simulated frames, and that loading restores only stored level counts. They share static engine
 * state, so they run serially.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    [Fact]
    public void LongerPrefixesComeFirst()
    {
        Assert.Equal(new[] { -0.1f, -0.2f }, PositionenAirTown.ErmittlePositionen("Prinzessin1"));
        Assert.Equal(new[] { 0f, 0.02f }, PositionenAirTown.ErmittlePositionen("Prinz1"));
        Assert.Equal(new[] { -0.13f, 0f }, PositionenNorthPole.ErmittlePositionen("Robben1"));
        Assert.Equal(new[] { 0.08f, 0.02f }, PositionenNorthPole.ErmittlePositionen("Robbe2"));
    }

    [Fact]
    public void CasesMatchWholeNamesOnly()
    {
        Assert.Equal(new[] { 0.05f, 0.1f }, PositionenNorthPole.ErmittlePositionen("Pingu10"));
        Assert.Equal(new[] { 0f, 0f }, PositionenNorthPole.ErmittlePositionen("Pingu1"));
        Assert.Equal(new[] { 0f, 0f }, PositionenAirTown.ErmittlePositionen("Fee3"));
    }

    [Fact]
    public void EachCallStartsFromZeroOffsets()
    {
        PositionenAirTown.ErmittlePositionen("Baum1");
        Assert.Equal(new[] { -0.05f, 0f }, PositionenAirTown.ErmittlePositionen("Baum2"));
        PositionenNorthPole.ErmittlePositionen("Baer6");
        Assert.Equal(new[] { 0.1f, 0f }, PositionenNorthPole.ErmittlePositionen("Baer1"));
    }

    /// <summary>
    /// Steps the host in 1/60 s frames, then reads the alpha of the one drawn rectangle, or 0 when
    /// nothing is drawn.
    /// </summary>
    static float AlphaAfter(int frames)
    {
        for (int i = 0; i < frames; i++) Host.Frame(1f / 60f);
        return GUI.drawn.Select(d => d.color.a).SingleOrDefault();
    }

    [Fact]
    public void CameraFadeDarkensThenClearsAfterItsDelay()
    {
        Program.Boot();
        CameraFade.StartAlphaFade(Color.black, false, 2f, 0f);
        // 60 frames make one second of the two-second fade, so alpha is halfway.
        Assert.Equal(0.5f, AlphaAfter(60), 2);
        Assert.Equal(Screen.width, GUI.drawn.Single().position.width);
        // After the one-second delay this four-second fade runs: 30 frames (0.5 s) still give 1;
        // 150 more reach 3 s, two seconds in, so 0.5; 120 more pass its end, giving 0.
        CameraFade.StartAlphaFade(Color.black, true, 4f, 1f);
        Assert.Equal(1f, AlphaAfter(30), 2);
        Assert.Equal(0.5f, AlphaAfter(150), 2);
        Assert.Equal(0f, AlphaAfter(120));
    }

    [Fact]
    public void SaveLoadDataRestoresSavedCountsOnly()
    {
        // Savanne is set but never stored, so Load must leave it at 50.
        LevelCounter.savanne = 50;
        PlayerPrefs.SetInt("northPole", 7);
        SaveLoadData.Load();
        Assert.Equal(7, LevelCounter.northPole);
        Assert.Equal(50, LevelCounter.savanne);
    }
}
