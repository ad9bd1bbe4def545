using UnityEngine;

/// <summary>
/// Restores the saved state: LevelCounter's count for each world, from PlayerPrefs under the
/// fields' own names. A count with nothing saved keeps its value.
/// </summary>
public static class SaveLoadData
{
    public static void Load()
    {
        LevelCounter.spaceWorld = PlayerPrefs.GetInt("spaceWorld", LevelCounter.spaceWorld);
        LevelCounter.waterWorld = PlayerPrefs.GetInt("waterWorld", LevelCounter.waterWorld);
        LevelCounter.northPole = PlayerPrefs.GetInt("northPole", LevelCounter.northPole);
        LevelCounter.savanne = PlayerPrefs.GetInt("savanne", LevelCounter.savanne);
        LevelCounter.airTown = PlayerPrefs.GetInt("airTown", LevelCounter.airTown);
    }
}
