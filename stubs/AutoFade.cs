// Replacement for AutoFade, outside code that Unity projects copy in.
using System;
using UnityEngine;

public class AutoFade : MonoBehaviour
{
    private static readonly Texture2D screen = new Texture2D { name = "fade" };
    private string level;
    private float fadeOutTime, fadeInTime;
    private double time; // double, so that frames of 0.1 s add up to whole seconds
    private Color color;
    private bool loaded;

    public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
    {
        var fader = new GameObject("AutoFade").AddComponent<AutoFade>();
        (fader.level, fader.fadeOutTime, fader.fadeInTime, fader.color) = (level, fadeOutTime, fadeInTime, color);
    }

    void Update()
    {
        time += Time.deltaTime;
        if (!loaded && time >= fadeOutTime)
        {
            Application.LoadLevel(level);
            loaded = true;
            time = 0;
        }
        else if (loaded && time >= fadeInTime)
            Destroy(gameObject);
    }

    // The whole screen in the colour, opaque when the level loads.
    void OnGUI()
    {
        var before = GUI.color;
        GUI.color = new Color(color.r, color.g, color.b, (float)Math.Clamp(loaded ? 1 - time / fadeInTime : time / fadeOutTime, 0, 1));
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), screen);
        GUI.color = before;
    }
}
