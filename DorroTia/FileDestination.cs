/*
 * Holds the settings that every destination shares, credentials among them. It builds the matching
 * connector and the location addresses through abstract Internal* members that each subclass
 * supplies. Serialization goes through PropsSerializationSurrogate in both directions, and
 * DeepCopy goes through SerializationHelpers, so a copy carries whatever that serialization
 * stores.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using DorroTia.SharedContracts;
using MileNex.Serialization;

namespace DorroTia
{
    /// <summary>
    /// Base of every file destination. Its public read/write properties are what is stored.
    /// </summary>
    [Serializable]
    public abstract class FileDestination : IFileDestination, IBasicAuthFileDestination
    {
        protected FileDestination()
        {
        }

        protected FileDestination(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context);
        }

        public abstract string DestinationTypeID { get; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool HasCredentials()
        {
            // Only the user name counts, so a password without a user name is not treated as
            // credentials.
            return !string.IsNullOrEmpty(UserName);
        }

        public NetworkCredential CreateCredential()
        {
            return new NetworkCredential(UserName, Password);
        }

        public DestConnector CreateConnector(bool connect = false)
        {
            DestConnector cn = InternalCreateConnector();
            // When connect is true, a connect failure leaves CreateConnector as the
            // FileConnectionError that Connect throws.
            if (connect)
                cn.Connect();
            return cn;
        }

        protected abstract DestConnector InternalCreateConnector();

        public LocationIdentifier GetLocationIdentifier(IFileID file = null)
        {
            return InternalGetLocationIdentifier(file);
        }

        protected abstract LocationIdentifier InternalGetLocationIdentifier(IFileID file);

        public IFileDestination DeepCopy()
        {
            return (IFileDestination)SerializationHelpers.DeepCopyObject(this);
        }

        public abstract string GetFriendlyFullPath();

        public override string ToString()
        {
            // Shows the friendly path, so a destination prints as its folder or its address.
            return GetFriendlyFullPath();
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }
    }
}
