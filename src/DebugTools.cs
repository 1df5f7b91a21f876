/*
 * Sends messages to Unity's console at the chosen severity, but only while the shared IsOpenLog
 * switch is on; otherwise every call returns at once.
 */
using System;
using UnityEngine;

static public class DebugTools
{
    public static bool IsOpenLog;
    public static void Log(object text, DebugType type=DebugType.Normal)
    {
        if(!IsOpenLog) return;
        switch (type)
        {
            case DebugType.Normal:
                Debug.Log(text);
                break;
            case DebugType.Error:
                Debug.LogError(text);
                break;
            case DebugType.Warning:
                Debug.LogWarning(text);
                break;
            case DebugType.Exception:
                // LogException takes an exception rather than a message, so the text is wrapped in
                // a new Exception.
                Debug.LogException(new Exception(text.ToString()));
                break;
            default:
                break;
        }
    }
}
