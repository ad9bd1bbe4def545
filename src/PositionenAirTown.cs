/// <summary>
/// Maps an object name to a new two-element float array of offsets, X at index 0 and Y at index 1.
/// ErmittlePositionen clears the shared static offsetX and offsetY, then picks a branch by the
/// name's prefix. That branch either sets the offsets itself or hands off to one private helper
/// that matches the full name exactly. Every path returns an array built from those two fields, so
/// names matching no prefix or no exact case come back as {0, 0}.
/// </summary>
public static class PositionenAirTown
{
    private static float offsetY;

    private const string Fee = "Fee";
    private const string Baum = "Baum";
    private const string Drache = "Drache";
    private const string Prinzessin = "Prinzessin";
    private const string Ritter = "Ritter";
    private const string Prinz = "Prinz";

    public static float[] ErmittlePositionen(string name)
    {
        // The reset has to come first because the helpers only assign offsets for names they know.
        // Without it, an unknown name such as "Baum5" would return whatever the previous call left
        // behind.
        offsetX = 0;
        offsetY = 0;

        if (name.StartsWith(Fee)) { return FeePos(name); }
        if (name.StartsWith(Baum)) { return BaumPos(name); }
        if (name.StartsWith(Drache)) { return DrachePos(name); }

        // In this chain the Prinzessin test sits above the Prinz test because "Prinzessin1" also
        // starts with "Prinz". Reversed, it would reach PrinzPos, match no case and return {0, 0}
        // instead of {-0.1, -0.2}.
        if (name.StartsWith("Ballon")) { offsetX = -0.08f; offsetY = 0.08f; }
        else if (name.StartsWith("Schloss")) { offsetY = 0.1f; }
        else if (name.StartsWith(Prinzessin)) { return PrinzessinPos(name); }
        else if (name.StartsWith(Ritter)) { return RitterPos(name); }
        else if (name.StartsWith(Prinz)) { return PrinzPos(name); }
        else if (name.StartsWith("Pegasus")) { offsetY = 0.08f; }
        else if (name.StartsWith("Zeppelin")) { offsetY = -0.4f; }
        else if (name.StartsWith("Schwein")) { offsetY = 0.02f; }
        else if (name.StartsWith("Kutsche")) { offsetY = 0.02f; }
        else if (name.StartsWith("Pferd")) { offsetY = 0.02f; }

        return new [] {offsetX, offsetY};
    }
    private static float offsetX = 0;

    private static float[] FeePos (string name)
    {
        // Matching is exact, so "Fee2" yields {0.05, 0.05} while "Fee3" falls through with both
        // offsets still 0.
        switch (name) { case "Fee2": offsetY = 0.05f; offsetX = 0.05f; break;
                     case "Fee1": offsetY = -0.08f; offsetX = 0.08f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] BaumPos(string name)
    {
        switch (name) { case "Baum1": offsetX = 0.08f; offsetY = -0.1f; break;
                     case "Baum2": offsetX = -0.05f; break;
                     case "Baum3": offsetY = 0.03f; break;
                     case "Baum4": offsetY = 0.03f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] DrachePos(string name)
    {
        switch (name) { case "Drache1": offsetX = -0.15f; offsetY = 0.08f; break;
                     case "Drache3": offsetX = 0.1f; break;
                     case "Drache2": offsetX = 0.2f; offsetY = -0.05f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] PrinzessinPos(string name)
    {
        switch (name) { case "Prinzessin1": offsetX = -0.1f; offsetY = -0.2f; break;
                     case "Prinzessin2": offsetX = -0.1f; offsetY = 0.05f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] RitterPos(string name)
    {
        switch (name) { case "Ritter1": offsetX = 0.05f; offsetY = -0.01f; break;
                     case "Ritter2": offsetX = -0.02f; break;
                     case "Ritter3": offsetX = -0.02f; break;
        }
        return new [] {offsetX, offsetY};
    }

    private static float[] PrinzPos(string name)
    {
        switch (name) { case "Prinz2": offsetX = -0.03f; break;
                     case "Prinz1": offsetY = 0.02f; break;
        }
        return new [] {offsetX, offsetY};
    }
}
