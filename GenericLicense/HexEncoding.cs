using System;
using System.Collections.Generic;

namespace GenericLicense
{
    /// <summary>
    /// Converts hexadecimal text (e.g. a MAC address "00:1A:2B:3C:4D:5E") to bytes
    /// </summary>
    public static class HexEncoding
    {
        /// <summary>
        /// Returns the bytes of the hex digits in the text; other characters (separators) are skipped
        /// </summary>
        public static byte[] GetBytes(string hexString)
        {
            List<char> digits = new List<char>();
            foreach (char c in hexString)
                if (Uri.IsHexDigit(c)) digits.Add(c);

            byte[] bytes = new byte[digits.Count / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(new string(digits.ToArray(), i * 2, 2), 16);
            return bytes;
        }
    }
}
