/*
 * Holds one public, writable static integer per level name, each starting at a fixed value.
 */
using UnityEngine;

public static class LevelCounter
{
    public static int spaceWorld = 35;
    public static int waterWorld = 17;
    public static int northPole = 46;
    public static int savanne = 50;
    public static int airTown = 23;

    
}
