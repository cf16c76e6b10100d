namespace GenericLicense
{
    /// <summary>
    /// Represents the result of a generation
    /// </summary>
    public class GeneratorResult<T> : IGeneratorResult<T> where T : IKeyData
    {
        private SerialNumber m_SerialNumber;
        private T m_KeyData;
        public GeneratorResult(T keyData, SerialNumber sn)
        {
            m_KeyData = keyData;
            m_SerialNumber = sn;
        }
        /// <summary>
        /// Gets the serial number created
        /// </summary>
        public SerialNumber SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
        }
        /// <summary>
        /// Returns true if we could create the version successfuly
        /// </summary>
        public bool Success
        {
            get
            {
                // Generate returns SerialNumber.Null when encryption yields no text, which makes
                // Success false.
                return !SerialNumber.Empty;
            }
        }
        /// <summary>
        /// Get the key Data used to create this SerialNumber
        /// </summary>
        public T KeyData
        {
            get 
            {
                return m_KeyData;
            }
        }
        #region IGeneratorResult Membres
        IKeyData IGeneratorResult.KeyData
        {
            get { return KeyData; }
        }
        #endregion
    }
}
