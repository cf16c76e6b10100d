using System;

namespace GenericLicense
{
    /// <summary>
    /// An activation (trial or temporary key) that lasts a period from its start
    /// </summary>
    [Serializable]
    public class TemporaryActivation
    {
        private SerialNumber m_ActivationNumber;
        private DateTime m_Start;
        private TimeSpan m_Length;

        public TemporaryActivation(SerialNumber activationNumber, DateTime start, TimeSpan length)
        {
            m_ActivationNumber = activationNumber;
            m_Start = start;
            m_Length = length;
        }
        /// <summary>
        /// Gets the activation number (SerialNumber.Null for the trial)
        /// </summary>
        public SerialNumber ActivationNumber
        {
            get { return m_ActivationNumber; }
        }
        /// <summary>
        /// Gets the start of the period
        /// </summary>
        public DateTime Start
        {
            get { return m_Start; }
        }
        /// <summary>
        /// Gets the length of the period
        /// </summary>
        public TimeSpan Length
        {
            get { return m_Length; }
        }
        /// <summary>
        /// Gets the ticks left in the period (0 or less when the period is passed)
        /// </summary>
        public long RemainingTicks
        {
            get { return (m_Start + m_Length - DateTime.Now).Ticks; }
        }
    }
}
