/*
 * Reverses GenericKeyGenerator: Base64-decodes a serial number, decrypts it with the shared
 * algorithm and fills a new T from the bytes.
 */
using System;
using System.Security.Cryptography;

namespace GenericLicense
{
    /// <summary>
    /// Parser fonction of a symetric algorithm.
    /// </summary>
    public class GenericKeyParser<T> : IKeyParser<T>
        where T : IKeyData
    {
        private SymmetricAlgorithm m_Alg;
        public GenericKeyParser(SymmetricAlgorithm alg)
        {
            this.m_Alg = alg;
        }
        #region IKeyParser Membres
        public T Parse(SerialNumber sn)
        {
            byte[] bytes = System.Convert.FromBase64String(sn.Value);
            byte[] bytes2 = Encryption.Decrypt(bytes, m_Alg);
            T keyData1 = (T)typeof(T).GetConstructor(Type.EmptyTypes).Invoke(null);
            // The decrypted bytes still include the generator's random padding; BaseKeyData reads
            // only the first 16 bytes, so the rest is ignored.
            keyData1.ParseFromBytes(new System.Collections.Generic.List<byte>(bytes2));
            return keyData1;
        }
        #endregion
        #region IKeyParser Membres

        IKeyData IKeyParser.Parse(SerialNumber sn)
        {
            return (IKeyData)Parse(sn);
        }

        #endregion
    }
}
