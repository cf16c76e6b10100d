/*
 * Turns the key data it holds into a serial number: the data's bytes are padded, encrypted with
 * the supplied symmetric algorithm and Base64-encoded. Callers fill KeyData first, then call
 * Generate.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace GenericLicense
{
    [Serializable]
    public class GenericKeyGenerator<T> : IKeyGenerator<T> where T : IKeyData
    {
        [NonSerialized]
        private SymmetricAlgorithm m_Alg;
        private T m_KeyData;
        public GenericKeyGenerator(SymmetricAlgorithm alg)
        {
            this.m_Alg = alg;
        }
        public T KeyData
        {
            get 
            {
                // Created on first access through T's parameterless constructor, so T must have
                // one.
                if (m_KeyData == null)
                    m_KeyData = (T)typeof(T).GetConstructor(Type.EmptyTypes).Invoke(null);
                return m_KeyData; 
            }
        }
        public GeneratorResult<T> Generate()
        {
            List<byte> keyBytes = new List<byte>(KeyData.ToBytes());
            Random r = new Random();
            while (keyBytes.Count < 24) keyBytes.Add((byte)r.Next(255));
            string sn = System.Convert.ToBase64String(Encryption.Encrypt(keyBytes.ToArray(), m_Alg));
            if (string.IsNullOrEmpty(sn))
                return new GeneratorResult<T>(KeyData, SerialNumber.Null);
            return new GeneratorResult<T>(KeyData, new SerialNumber(sn));
        }
        #region IKeyGenerator Membres

        IKeyData IKeyGenerator.KeyData
        {
            get { return KeyData; }
        }

        IGeneratorResult IKeyGenerator.Generate()
        {
            return Generate();
        }

        #endregion
    }
}
