/*
 * Typed wrappers over PlayerPrefs, overloaded by value type. Bools are stored as the ints 1 or 0,
 * and doubles as strings because PlayerPrefs has no double type.
 */
using UnityEngine;

/// <summary>
/// 本地储存工具类
/// </summary>
public static class PlayerPrefsTools
{
    public static void SetData(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
    public static void SetData(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SetData(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static void SetData(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static void SetData(string key, double value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }
    public static string GetData(string key, string defValue = "")
    {
        return PlayerPrefs.GetString(key, defValue);
    }

    public static int GetData(string key, int defValue = 0)
    {
        return PlayerPrefs.GetInt(key, defValue);
    }

    public static float GetData(string key, float defValue = 0)
    {
        return PlayerPrefs.GetFloat(key, defValue);
    }

    /// <summary>
    /// Returns the default only when the key is absent; any stored int other than 1 reads as false.
    /// </summary>
    public static bool GetData(string key, bool defValue = false)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key) == 1;
        }
        return defValue;
    }
    public static double GetData(string key, double defValue = 0.0f)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).ToDouble();
        }
        return defValue;
    }


}
