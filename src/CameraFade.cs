using UnityEngine;

/// <summary>
/// Lays one full-screen overlay of a colour over the view and fades it. Its GameObject is made on
/// first use and reused after.
/// </summary>
public class CameraFade : MonoBehaviour
{
    private static CameraFade instance;

    private Color color;
    private float startAlpha;
    private float endAlpha;
    private float duration;
    private float delay;
    private float elapsed;

    /// <summary>
    /// isFadeIn false takes the overlay from clear to the colour, true from the colour to clear.
    /// The fade starts after fadeDelay seconds and replaces the one under way.
    /// </summary>
    public static void StartAlphaFade(Color color, bool isFadeIn, float fadeDuration, float fadeDelay)
    {
        if (instance == null)
        {
            instance = new GameObject("CameraFade").AddComponent<CameraFade>();
        }
        instance.color = color;
        instance.startAlpha = isFadeIn ? color.a : 0f;
        instance.endAlpha = isFadeIn ? 0f : color.a;
        instance.duration = fadeDuration;
        instance.delay = fadeDelay;
        instance.elapsed = 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
    }

    void OnGUI()
    {
        float t = Mathf.Clamp((elapsed - delay) / duration, 0f, 1f);
        float alpha = startAlpha + (endAlpha - startAlpha) * t;
        if (alpha > 0f)
        {
            GUI.color = new Color(color.r, color.g, color.b, alpha);
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), Texture2D.whiteTexture);
        }
    }
}
