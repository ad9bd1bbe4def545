public static class PositionenSavanne
{
    /// <summary>
    /// No sprite name of this world is known, so every name gets {0, 0}: the dog sits on the
    /// element's own position.
    /// </summary>
    public static float[] ErmittlePositionen(string name)
    {
        return new [] {0f, 0f};
    }
}
