using System;

/// <summary>
/// The AES key and initialisation vector the string cipher uses.
/// </summary>
[Serializable]
public class EncrytionKeys
{
    public byte[] keys;
    public byte[] iv;

    /// <summary>The key.</summary>
    public byte[] Keys
    {
        get { return keys; }
    }

    /// <summary>The initialisation vector.</summary>
    public byte[] Iv
    {
        get { return iv; }
    }
}
