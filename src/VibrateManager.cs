using UnityEngine;

/// <summary>
/// Device vibration. Handheld.Vibrate has a fixed length, so the requested length is not used.
/// </summary>
public static class VibrateManager
{
    public static void Vibrate(long milliseconds)
    {
        Handheld.Vibrate();
    }
}
