/*
 * Static helpers over Unity PlayerPrefs. They store bools as ints 1 or 0 and longs as strings, and
 * they return a caller-supplied default when a key is absent.
 */
using UnityEngine;

public class PlayerPrefsX
{
    public static void SetBool(string name, bool booleanValue)
    {
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
    }

    public static bool GetBool(string name)
    {
        // Only a stored 1 reads true. A missing key reads as 0, so false, and any other int such
        // as 2 also reads false.
        return PlayerPrefs.GetInt(name) == 1 ? true : false;
    }

    public static bool GetBool(string name, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(name))
        {
            return GetBool(name);
        }

        return defaultValue;
    }

    public static void SetInt64(string name, long longValue)
    {
        // PlayerPrefs has no 64-bit integer type, so the value is kept as decimal text. For
        // example, 5000000000 is stored as the string "5000000000".
        PlayerPrefs.SetString(name, longValue.ToString());
    }

    public static long GetInt64(string name, long defaultValue)
    {
        // When the key is missing, the default goes through the same string round trip. Stored
        // text that is not an integer makes Convert.ToInt64 throw.
        return System.Convert.ToInt64(PlayerPrefs.GetString(name, defaultValue.ToString()));
    }

    public static int GetInt(string name, int defaultValue)
    {
        // HasKey only checks that the key exists, so a key saved as another type returns
        // PlayerPrefs' own fallback rather than defaultValue.
        if (PlayerPrefs.HasKey(name))
        {
            return PlayerPrefs.GetInt(name);
        }

        return defaultValue;
    }

    public static string GetString(string name, string defaultValue)
    {
        if (PlayerPrefs.HasKey(name))
        {
            return PlayerPrefs.GetString(name);
        }
        return defaultValue;
    }

    public static float GetFloat(string name, float defaultValue)
    {
        if (PlayerPrefs.HasKey(name))
        {
            return PlayerPrefs.GetFloat(name);
        }

        return defaultValue;
    }
}
