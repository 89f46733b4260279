using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// PlayerPrefs with every value stored AES-encrypted, so saved progress is not readable or editable
/// as plain numbers and dates. The keys are stored as given; a missing key gives the default.
/// </summary>
public static class EncryptedScr_X
{
    static readonly byte[] secret = SHA256.HashData(Encoding.UTF8.GetBytes("YOUR_PREFS_SECRET"));

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return int.Parse(GetString(key, defaultValue.ToString()));
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString());
    }

    public static string GetString(string key, string defaultValue)
    {
        if (!HasKey(key))
        {
            return defaultValue;
        }
        byte[] stored = Convert.FromBase64String(PlayerPrefs.GetString(key));
        using (Aes aes = Aes.Create())
        {
            aes.Key = secret;
            // The first 16 bytes are the IV the value was encrypted with.
            return Encoding.UTF8.GetString(aes.DecryptCbc(stored.AsSpan(16), stored.AsSpan(0, 16)));
        }
    }

    public static void SetString(string key, string value)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = secret;
            byte[] iv = RandomNumberGenerator.GetBytes(16);
            byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), iv);
            byte[] stored = new byte[iv.Length + data.Length];
            iv.CopyTo(stored, 0);
            data.CopyTo(stored, iv.Length);
            PlayerPrefs.SetString(key, Convert.ToBase64String(stored));
        }
    }
}
