/*
 * Builds one DES cipher from a key string and an IV string and passes that same instance to every
 * generator and parser it creates. A key generated by one handler parses only with a handler built
 * from the same strings.
 */
using System.Text;
using System.Security.Cryptography;

namespace GenericLicense
{
    public class GenericKeyHandler<T> : IKeyHandler<T> where T: IKeyData
    {
        static string DefaultRegKEY = "PLC_KEY1";
        static string DefaultRegIV = "PLC_IV01";
        private DESCryptoServiceProvider m_DesRegCreation;
        private string m_RegKey;
        private string m_RegIV;
        public GenericKeyHandler() : this(DefaultRegKEY, DefaultRegIV) { }
        public GenericKeyHandler(string regKey, string regIV)
        {
            m_RegKey = regKey;
            m_RegIV = regIV;
            m_DesRegCreation = new DESCryptoServiceProvider();
            // With no padding in CBC mode, input must be whole 8-byte blocks, which the
            // generator's 24-byte padding provides. DES also needs the key and IV strings to be 8
            // ASCII characters.
            m_DesRegCreation.Padding = PaddingMode.None;
            m_DesRegCreation.Mode = CipherMode.CBC;
            m_DesRegCreation.Key = System.Text.Encoding.ASCII.GetBytes(m_RegKey);
            m_DesRegCreation.IV = Encoding.ASCII.GetBytes(m_RegIV);
        }

        public IKeyGenerator<T> CreateGenerator()
        {
            return new GenericKeyGenerator<T>(m_DesRegCreation);
        }

        public IKeyParser<T> CreateParser()
        {
            return new GenericKeyParser<T>(m_DesRegCreation);
        }
        #region IKeyHandler Membres
        IKeyGenerator IKeyHandler.CreateGenerator()
        {
            return CreateGenerator();
        }
        IKeyParser IKeyHandler.CreateParser()
        {
            return CreateParser();
        }
        #endregion
    }
}
