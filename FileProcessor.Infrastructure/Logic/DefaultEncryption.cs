/*
 * Encrypts text or SecureString values to bytes and decrypts them back with one AES instance,
 * whose key and IV are fixed at construction, and UTF-16 text encoding. The string Encrypt
 * overload turns its input into a SecureString and hands it to the SecureString overload, so both
 * overloads convert text to bytes the same way.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;

using MileNex;

using MileNex.Security;

namespace FileProcessor.Infrastructure.Logic
{
    public class DefaultEncryption
    {
        private SymmetricAlgorithm EncryptionAlgorithm;
        private Encoding EncryptionEncoding;

        public DefaultEncryption()
        {
            EncryptionEncoding = Encoding.Unicode;
            EncryptionAlgorithm = new AesManaged();
            EncryptionAlgorithm.Padding = PaddingMode.PKCS7;
            EncryptionAlgorithm.KeySize = 128;

            // Guid.ToByteArray yields 16 bytes, which fits the 128-bit key size and the 16-byte
            // AES block that the IV must match.
            EncryptionAlgorithm.Key = new Guid(@"{00000000-0000-0000-0000-000000000001}").ToByteArray();
            EncryptionAlgorithm.IV = new Guid(@"{00000000-0000-0000-0000-000000000002}").ToByteArray();
        }

        public SecureString Decrypt(byte[] encryptedValue)
        {
            if ((encryptedValue == null) || (encryptedValue.Length == 0) )
            {
                return new SecureString();
            }

            var data = Encryption.DecryptToString(encryptedValue, EncryptionAlgorithm, EncryptionEncoding);
            return data.ToSecure(true);
        }

        public byte[] Encrypt(string data)
        {
            // Encrypting an empty string gives an empty array, and Decrypt maps an empty array to
            // an empty SecureString, so empty values round-trip without touching the cipher.
            if (string.IsNullOrEmpty(data))
            {
                return new byte[0];
            }

            var value = data.ToSecure(true);
            return Encrypt(value);
        }

        public byte[] Encrypt(SecureString value)
        {
            if (value == null)
            {
                return new byte[0];
            }

            return Encryption.Encrypt(EncryptionEncoding.GetBytes(value.ToPlain()), EncryptionAlgorithm);
        }
    }
}
