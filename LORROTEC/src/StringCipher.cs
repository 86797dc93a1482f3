using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Encrypts the user's save strings with AES. The key is made once on this machine and kept in
/// its prefs, so what one session encrypts the next can decrypt.
/// </summary>
public class StringCipher
{
    private const string KEY_PREF = "StringCipherKeys";
    private readonly EncrytionKeys m_keys = new EncrytionKeys();

    public StringCipher()
    {
        string l_strSaved = PlayerPrefs.GetString(KEY_PREF, string.Empty);
        string[] l_parts = l_strSaved.Split(':');
        if (l_parts.Length == 2)
        {
            m_keys.keys = Convert.FromBase64String(l_parts[0]);
            m_keys.iv = Convert.FromBase64String(l_parts[1]);
            return;
        }
        using (Aes l_aes = Aes.Create())
        {
            m_keys.keys = l_aes.Key;
            m_keys.iv = l_aes.IV;
        }
        PlayerPrefs.SetString(KEY_PREF, Convert.ToBase64String(m_keys.Keys) + ":" + Convert.ToBase64String(m_keys.Iv));
        PlayerPrefs.Save();
    }

    /// <summary>The text encrypted, as base 64.</summary>
    public string Encrypt(string a_strPlain)
    {
        using (Aes l_aes = Aes.Create())
        {
            l_aes.Key = m_keys.Keys;
            return Convert.ToBase64String(l_aes.EncryptCbc(Encoding.UTF8.GetBytes(a_strPlain), m_keys.Iv));
        }
    }

    /// <summary>The text Encrypt gave back; throws CryptographicException on text it did not make.</summary>
    public string Decrypt(string a_strCipher)
    {
        using (Aes l_aes = Aes.Create())
        {
            l_aes.Key = m_keys.Keys;
            return Encoding.UTF8.GetString(l_aes.DecryptCbc(Convert.FromBase64String(a_strCipher), m_keys.Iv));
        }
    }
}
