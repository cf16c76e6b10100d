/*
 * An FTP destination connector whose two constructors run the base constructor and then always
 * throw NotSupportedException, so neither a destination nor serialized state yields an instance.
 */
using System;
using DorroTia;
using System.Runtime.Serialization;

namespace MileNex.IO
{
    [Serializable]    
    public class ClassicFTPDestConnector : BaseFTPDestConnector
    {
        public ClassicFTPDestConnector(FTPFileDestination dst) :
            base(dst)
        {
            throw new NotSupportedException("Add FtpLib as reference");
        }

        public ClassicFTPDestConnector(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            throw new NotSupportedException("Add FtpLib as reference");
        }
    }
}
