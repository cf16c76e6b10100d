/*
 * Encrypts and decrypts byte arrays with a caller-supplied SymmetricAlgorithm, using whatever Key
 * and IV it holds at the time of the call, and decodes decrypted bytes to text. Encrypt writes the
 * plaintext through a CryptoStream into memory; Decrypt reads it back through a CryptoStream, and
 * DecryptToString builds on Decrypt. Both sides need the same Key, IV, mode and padding, since
 * none of them is stored with the ciphertext.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MileNex.Security
{
    public class Encryption
    {
        /// <summary>
        /// Returns null when either argument is null. With block padding the output grows to whole
        /// blocks, e.g. 5 bytes under a 16-byte block with PKCS7 padding come out as 16.
        /// </summary>
        public static byte[] Encrypt(byte[] bytesToEncrypt, SymmetricAlgorithm algorithm)
        {
            byte[] encrypted = null;

            if (algorithm != null && bytesToEncrypt != null)
            {
                ICryptoTransform encryptor = algorithm.CreateEncryptor(algorithm.Key, algorithm.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(bytesToEncrypt, 0, bytesToEncrypt.Length);

                        // FlushFinalBlock must run before ToArray, or the last block with its
                        // padding would be missing from the result.
                        csEncrypt.FlushFinalBlock();
                        csEncrypt.Close();
                    }
                    // ToArray still works after the CryptoStream has closed the MemoryStream
                    // beneath it.
                    encrypted = msEncrypt.ToArray();
                }
            }

            return encrypted;
        }

        /// <summary>
        /// Returns null when either argument is null. The result is cut to the plaintext length.
        /// </summary>
        public static byte[] Decrypt(byte[] bytes, SymmetricAlgorithm algorithm)
        {            
            byte[] decrypted = null;

            if (bytes != null && algorithm != null)
            {
                ICryptoTransform decryptor = algorithm.CreateDecryptor(algorithm.Key, algorithm.IV);

                using (MemoryStream msDecrypt = new MemoryStream(bytes))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {  
                        // Plaintext is never longer than its ciphertext, so a buffer of the input
                        // length is enough.
                        decrypted = new byte[bytes.Length];
                        // Read returns fewer bytes than asked at times, so it is called until it
                        // gives none, and the array is cut to the count read.
                        int count = 0, read;
                        while ((read = csDecrypt.Read(decrypted, count, decrypted.Length - count)) > 0)
                            count += read;
                        // For 32 bytes of ciphertext holding 20 of plaintext, count ends at 20 and
                        // the array shrinks from 32 to 20.
                        Array.Resize(ref decrypted, count);
                    }
                }                
            }

            return decrypted;
        }

        /// <summary>
        /// Returns an empty string, not null, when Decrypt gives null or no bytes; enc is used only
        /// once there are bytes to decode.
        /// </summary>
        public static string DecryptToString(byte[] bytes, SymmetricAlgorithm algorithm, Encoding enc)
        {            
            byte[] decrypted = Decrypt(bytes, algorithm);
            
            if (decrypted != null && decrypted.Length > 0)
            {
                // Strips any NUL characters in the text.
                return enc.GetString(decrypted).Replace("\0", "");
            }
            else
            {
                return string.Empty;
            }           
        }
    }
}
