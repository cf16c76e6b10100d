using System.Collections.Generic;

namespace GenericLicense
{
    /// <summary>
    /// The data held in an activation number
    /// </summary>
    public interface IKeyData
    {
        string ActivationName { get; set; }
        int HardwareID { get; set; }
        short Version { get; }
        short Options { get; }
        int TempActivationPeriod { get; }
        List<byte> ToBytes();
        void ParseFromBytes(List<byte> data);
        void CopyFrom(IKeyData keyData);
    }
}
