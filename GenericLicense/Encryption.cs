using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace GenericLicense
{
    public class Encryption
    {
        /// <summary>
        /// Encrypt a byte array with a symetric algorithm.
        /// </summary>
        /// <param name="bytesToEncrypt">Array of bytes to encrypt.</param>
        /// <param name="algorithm">Symetric algoritm to use to perform the encryption.</param>
        /// <returns>The encrypted array of bytes.</returns>
        public static byte[] Encrypt(byte[] bytesToEncrypt, SymmetricAlgorithm algorithm)
        {
            if (algorithm != null && bytesToEncrypt != null)
            {
                // Uses the algorithm's own key, IV and padding. With PaddingMode.None, the input
                // length must be a multiple of the block size.
                ICryptoTransform enc = algorithm.CreateEncryptor(algorithm.Key, algorithm.IV);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, enc, CryptoStreamMode.Write);
                cs.Write(bytesToEncrypt, 0, bytesToEncrypt.Length);
                cs.FlushFinalBlock();
                // ToArray is read after FlushFinalBlock, so the last block is included.
                return ms.ToArray();
            }
            return null;
        }
        /// <summary>
        /// Decrypt a byte array with a symetric algorithm.
        /// </summary>
        /// <param name="bytes">Array of bytes to decrypt.</param>
        /// <param name="algorithm">Symetric algoritm to use to perform the decryption.</param>
        /// <returns>The decrypted array of bytes.</returns>
        public static byte[] Decrypt(byte[] bytes, SymmetricAlgorithm algorithm)
        {
            if (bytes != null && algorithm != null)
            {
                ICryptoTransform dec = algorithm.CreateDecryptor(algorithm.Key, algorithm.IV);
                CryptoStream cs = new CryptoStream(new MemoryStream(bytes), dec, CryptoStreamMode.Read);
                // The buffer is sized to the ciphertext. Bytes not filled by decryption stay zero.
                byte[] decryptedResult = new byte[bytes.Length];
                
                cs.Read(decryptedResult, 0, decryptedResult.Length);
                return decryptedResult;
            }
            return null;
        }
        /// <summary>
        /// Decrypt a byte array with a symetric algorithm.
        /// </summary>
        /// <param name="bytes">Array of bytes to decrypt.</param>
        /// <param name="algorithm">Symetric algoritm to use to perform the decryption.</param>
        /// <param name="enc">Encoding used to build the string.</param>
        /// <returns>The string decrypted.</returns>
        public static string DecryptToString(byte[] bytes, SymmetricAlgorithm algorithm, Encoding enc)
        {
            byte[] decrypted = Decrypt(bytes, algorithm);
            if (decrypted == null || decrypted.Length == 0)
                return string.Empty;
            // Removes zero bytes left in the fixed-size buffer.
            return enc.GetString(decrypted).Replace("\0", "");
        }
    }
}
