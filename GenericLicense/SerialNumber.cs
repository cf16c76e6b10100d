using System;
using System.Text;

namespace GenericLicense
{
    /// <summary>
    /// An activation number (Base64 text). Two numbers with the same text are equal.
    /// </summary>
    [Serializable]
    public class SerialNumber
    {
        /// <summary>
        /// The empty number (no activation)
        /// </summary>
        public static readonly SerialNumber Null = new SerialNumber(string.Empty);
        private const int GroupLength = 4;
        private string m_Value;

        /// <summary>
        /// Creates a number from its text; the '-' of the formated text are removed
        /// </summary>
        public SerialNumber(string value)
        {
            m_Value = value == null ? string.Empty : value.Replace("-", string.Empty).Trim();
        }
        /// <summary>
        /// Gets the text of the number
        /// </summary>
        public string Value
        {
            get { return m_Value; }
        }
        /// <summary>
        /// Returns true if there is no number
        /// </summary>
        public bool Empty
        {
            get { return m_Value.Length == 0; }
        }
        /// <summary>
        /// Gets the number in groups of 4 characters separated by '-', to show it
        /// </summary>
        public string Formated
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_Value.Length; i += GroupLength)
                {
                    if (i > 0) sb.Append('-');
                    sb.Append(m_Value, i, Math.Min(GroupLength, m_Value.Length - i));
                }
                return sb.ToString();
            }
        }
        public override bool Equals(object obj)
        {
            SerialNumber sn = obj as SerialNumber;
            return sn != null && sn.m_Value == m_Value;
        }
        public override int GetHashCode()
        {
            return m_Value.GetHashCode();
        }
        public override string ToString()
        {
            return m_Value;
        }
    }
}
