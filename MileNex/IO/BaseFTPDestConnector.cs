/*
 * Serves as a serializable DestConnector base for FTP destinations: it is built from an
 * FTPFileDestination and exposes the base FileDst cast back to that type.
 */
using System;
using DorroTia;
using System.Runtime.Serialization;

namespace MileNex.IO
{
    [Serializable]
    public class BaseFTPDestConnector : DestConnector
    {
        protected BaseFTPDestConnector(FTPFileDestination dst)
            : base(dst)
        {
        }

        protected BaseFTPDestConnector(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public FTPFileDestination FtpFileDst
        {
            get
            {
                // The as cast gives null rather than throwing when FileDst holds some other
                // destination type.
                return FileDst as FTPFileDestination;
            }
        }
    }
}
