// Stand-in for Unity IAP's receipt-validation Obfuscator (Unity IAP, not available here): it
// decodes nothing. The game's generated AppleTangle/GooglePlayTangle files name it, but nothing
// calls it at run time; a call fails with NotSupportedException.
using System;

namespace UnityEngine.Purchasing.Security
{
    /// <summary>Receipt-validation helper; here it only refuses, as the library is absent.</summary>
    public static class Obfuscator
    {
        /// <summary>Always throws: the data is not decoded here.</summary>
        public static byte[] DeObfuscate(byte[] data, int[] order, int key)
        {
            throw new NotSupportedException("Obfuscator.DeObfuscate: the receipt-validation library is not available here");
        }
    }
}
