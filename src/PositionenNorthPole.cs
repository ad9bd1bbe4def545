/*
 * Returns per-name X and Y offsets for North Pole objects as a new two-element float array, with X
 * first. ErmittlePositionen zeroes the static offsetX and offsetY, then walks a fixed list of
 * prefix tests. The first match either sets the offsets inline and returns, or delegates to a
 * helper that switches on the exact name and returns the two fields. The helpers rely on that
 * reset having just happened, since each case writes only the axes it needs. Unknown prefixes and
 * unlisted numbers give {0, 0}.
 */
using System.Collections.Generic;

public static class PositionenNorthPole
{
    private static float offsetY;

    private const string Baer = "Baer";
    private const string Baum = "Baum";
    private const string Robben = "Robben";
    private const string Pingu = "Pingu";
    private const string Mensch = "Mensch";
    private const string Iglu = "Iglu";
    private const string Schlitten = "Schlitten";
    private const string Robbe = "Robbe";
    private const string Grampus = "Grampus";
    private const string Cachalot = "Cachalot";
    private const string Wale = "Wale";
    private const string Walross = "Walross";
    private const string Wolf = "Wolf";
    private const string Rentier = "Rentier";

    private static Dictionary<string, int> firstOffsets;

    private static Dictionary<string, int> secondOffsets;

    /// <summary>
    /// Prefix tests run top to bottom and the first match returns. Where one prefix extends
    /// another, the longer one has to be tested first.
    /// </summary>
    public static float[] ErmittlePositionen(string name)
    {
        offsetX = 0;
        offsetY = 0;

        if (name.StartsWith(Baer)) { return BaerPos(name); }
        if (name.StartsWith(Baum)) { return BaumPos(name); }
        // Robben is tested before Robbe because every "Robben..." name also starts with "Robbe".
        // Moved below it, "Robben1" would reach RobbePos, match no case and return {0, 0} instead
        // of {-0.13, 0}.
        if (name.StartsWith(Robben)) { offsetX = -0.13f; return new [] {offsetX, offsetY}; }
        if (name.StartsWith(Pingu)) { return PinguPos(name); }
        if (name.StartsWith(Mensch)) { return MenschPos(name); }
        if (name.StartsWith(Iglu)) { return IgluPos(name); }
        if (name.StartsWith(Schlitten)) { offsetY = 0.05f; offsetX = -0.02f; return new [] {offsetX, offsetY}; }
        if (name.StartsWith(Robbe)) { return RobbePos(name); }
        if (name.StartsWith(Grampus)) { offsetX = -0.18f; return new [] {offsetX, offsetY}; }
        if (name.StartsWith(Cachalot)) { offsetX = 0.1f; offsetY = -0.1f; return new [] {offsetX, offsetY}; }
        // "Walross" does not start with "Wale", so these two tests do not overlap and their
        // relative order has no effect.
        if (name.StartsWith(Wale)) { offsetX = -0.4f; offsetY = 0.07f; return new [] {offsetX, offsetY}; }
        if (name.StartsWith(Walross)) { offsetX = -0.02f; return new [] {offsetX, offsetY}; }
        if (name.StartsWith(Wolf)) { return WolfPos(name); }
        if (name.StartsWith(Rentier)) { return RentierPos(name); }

        return new [] {offsetX, offsetY};
    }
    private static float offsetX = 0;

    private static float[] BaerPos(string name)
    {
        switch (name) { case "Baer1": offsetX = 0.1f; break;
                     case "Baer2": offsetX = 0.1f; break;
                     // Baer3 and Baer4 both get {0.05, 0.05}. Baer7 has no case, so it returns {0,
                     // 0}.
                     case "Baer3": offsetX = 0.05f; offsetY = 0.05f; break;
                     case "Baer4": offsetX = 0.05f; offsetY = 0.05f; break;
                     case "Baer8": offsetX = 0.05f; break;
                     case "Baer5": offsetX = 0.03f; offsetY = 0.05f; break;
                     case "Baer6": offsetX = 0.1f; offsetY = -0.1f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] BaumPos(string name)
    {
        switch (name) { case "Baum1": offsetX = 0.1f; offsetY = -0.1f; break;
                     case "Baum2": offsetX = 0.13f; offsetY = -0.15f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] RobbePos(string name)
    {
        // Only the axes named in a case are written. For "Robbe1" Y stays at the 0 set by
        // ErmittlePositionen, giving {-0.05, 0}.
        switch (name) { case "Robbe1": offsetX = -0.05f; break;
                     case "Robbe2": offsetX = 0.08f; offsetY = 0.02f; break;
                     case "Robbe3": offsetX = -0.08f; break;
                     case "Robbe4": offsetX = 0.11f; offsetY = 0.04f; break;
                     case "Robbe5": offsetX = -0.05f; offsetY = -0.05f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] PinguPos(string name)
    {
        // Each label is an exact string, so the order of the cases does not matter. "Pingu1" and
        // "Pingu9" have no case and yield {0, 0}.
        switch (name) { case "Pingu10": offsetX = 0.05f; offsetY = 0.1f; break;
                     case "Pingu2": offsetY = 0.05f; break;
                     case "Pingu4": offsetX = -0.04f; offsetY = 0.02f; break;
                     case "Pingu3": offsetX = 0.05f; offsetY = -0.03f; break;
                     case "Pingu5": offsetX = 0.05f; break;
                     case "Pingu6": offsetX = -0.01f; break;
                     case "Pingu8": offsetY = 0.03f; break;
                     case "Pingu7": offsetY = 0.03f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] MenschPos(string name)
    {
        switch (name) { case "Mensch3": offsetY = 0.05f; break;
                     case "Mensch1": offsetX = -0.05f; break;
                     case "Mensch2": offsetY = 0.05f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] IgluPos(string name)
    {
        switch (name) { case "Iglu1": offsetX = -0.18f; break;
                     case "Iglu2": offsetX = -0.1f; break;
                     case "Iglu3": offsetX = 0.1f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] WolfPos(string name)
    {
        // "Wolf1" has no case and returns {0, 0}, while "Wolf3" gives {0.05, 0.05}.
        switch (name) { case "Wolf2": offsetX = 0.03f; break;
                     case "Wolf3": offsetX = 0.05f; offsetY = 0.05f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] RentierPos(string name)
    {
        switch (name) { case "Rentier2": offsetX = 0.03f; break;
                     case "Rentier3": offsetY = 0.02f; break;
        }
        return new [] {offsetX, offsetY};
    }
}
