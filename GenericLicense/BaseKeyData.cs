/*
 * Carries the fields encoded in a license key and converts them to and from a fixed 16-byte
 * layout. Generators encrypt this layout, and parsers decrypt it and read it back. Equality
 * compares these bytes, so two instances with different full activation names are equal when their
 * names scramble to the same four characters. Binary serialization uses a property-based
 * surrogate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using MileNex.Serialization;
using MileNex.Utils;

namespace GenericLicense
{
    [Serializable]
    public class BaseKeyData : IKeyData, ISerializable
    {
        /// <summary>
        /// True only while the serialization constructor restores properties, so setting
        /// ActivationName at that time keeps a restored ScrambledActivationName instead of clearing
        /// it.
        /// </summary>
        private bool m_Initializing;
        public BaseKeyData()
        {
            m_ActivationName = string.Empty;
        }
        public BaseKeyData(List<byte> data)
        {
            ParseFromBytes(data);
        }
        public BaseKeyData(SerializationInfo info, StreamingContext context)
        {
            m_Initializing = true;
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
            m_Initializing = false;
        }
        private string m_ActivationName;
        private string m_ScrambledActivationName;
        public string ActivationName
        {
            get { return m_ActivationName; }
            set
            {
                if (value == this.ActivationName) return;
                m_ActivationName = value;
                if(!m_Initializing)
                    m_ScrambledActivationName = null;
            }
        }
        public string ScrambledActivationName
        {
            get {
                // Computed lazily from the hash of ActivationName. For example, a hash of -123456
                // becomes "-123456", which is cut to "-123", and a hash of 42 is padded to "0042".
                // Stays null when ActivationName is null or empty.
                if (m_ScrambledActivationName == null && !string.IsNullOrEmpty(ActivationName))
                {
                    
                    m_ScrambledActivationName = ActivationName.GetHashCode().ToString();
                    m_ScrambledActivationName = m_ScrambledActivationName.PadLeft(4, '0').Substring(0, 4);
                }
                return m_ScrambledActivationName;
            }
            private set { m_ScrambledActivationName = value; }
        }
        public short Version { get; set; }
        public short Options { get; set; }
        public int HardwareID { get; set; }
        public int TempActivationPeriod { get; set; }
        public bool IsTemporary
        {
            get
            {
                return (Options & (short)OptionNames.Temporary) == (short)OptionNames.Temporary;
            }
        }
        public virtual List<byte> ToBytes()
        {
            List<byte> data = new List<byte>();
            ASCIIEncoding ascii = new ASCIIEncoding();
            // Layout: bytes 0-3 hold the scrambled name, 4-9 the hardware ID as six ASCII digits,
            // 10-11 Version, 12-13 Options and 14-15 TempActivationPeriod cast to short.
            // ParseFromBytes reads the same offsets.
            data.AddRange(ascii.GetBytes(ScrambledActivationName));
            data.AddRange(ascii.GetBytes(HardwareID.ToString().PadLeft(6, '0')));
            data.AddRange(BitConverter.GetBytes(this.Version));
            data.AddRange(BitConverter.GetBytes(this.Options));
            data.AddRange(BitConverter.GetBytes((short)this.TempActivationPeriod));
            return data;
        }
        public virtual void ParseFromBytes(List<byte> data)
        {
            byte[] aData = data.ToArray();
            ASCIIEncoding ascii = new ASCIIEncoding();
            ActivationName = ascii.GetString(aData, 0, 4);
            // The four bytes are already the scrambled form, so they become both names; the full
            // name cannot be recovered from a key.
            ScrambledActivationName = ActivationName;
            HardwareID = int.Parse(ascii.GetString(aData, 4, 6));
            Version = BitConverter.ToInt16(aData, 10);
            Options = BitConverter.ToInt16(aData, 12);
            TempActivationPeriod = BitConverter.ToInt16(aData, 14);
        }

        public void CopyFrom(IKeyData keyData)
        {
            CopyFrom(keyData as BaseKeyData);
        }
        public void CopyFrom(BaseKeyData keyData)
        {
            // The byte round trip carries only the four scrambled characters, so both name fields
            // are then copied directly.
            ParseFromBytes(keyData.ToBytes());
            ActivationName = keyData.ActivationName;
            ScrambledActivationName = keyData.ScrambledActivationName;
        }

        public override bool Equals(object obj)
        {
            BaseKeyData kd = obj as BaseKeyData;
            if (kd is BaseKeyData)
            {
                return MileNex.Utils.Array.CompareContent(this.ToBytes().ToArray(), kd.ToBytes().ToArray());
            }
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #region ISerializable Membres

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }
        #endregion
    }
}
