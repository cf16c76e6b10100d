using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace MileNex.Serialization
{
    /// <summary>
    /// Helper class for general serialization
    /// </summary>
    public class SerializationHelpers
    {
        /// <summary>
        /// Serialize an object into bytes array
        /// </summary>
        /// <param name="obj">Object to convert</param>    
        /// <returns>Array of bytes</returns>
        public static byte[] SerializeToBytes(object obj)
        {
            //Return nothing on null object
            if (obj == null) return null;
            byte[] retVal = null;
            using (MemoryStream memStream = new MemoryStream())
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                // Every object in the graph must be serializable; otherwise the exception reaches
                // the caller.
                binFormatter.Serialize(memStream, obj);
                memStream.Position = 0;
                retVal = memStream.ToArray();
            }
            return retVal;
        }

        /// <summary>
        /// Deserialize an object from a bytes array
        /// </summary>
        /// <typeparam name="T">the type of object serialized</typeparam>
        /// <param name="data">the array of bytes to deserialize into an object</param>
        /// <returns>The object</returns>
        public static T DeserializeFromBytes<T>(byte[] data)
        {
            // Null and empty input both give default(T), which callers can't tell apart from a
            // serialized default such as 0.
            T retVal = default(T);
            //Return default on null array
            if (data == null || data.Length == 0) return default(T);
            using (MemoryStream memStream = new MemoryStream(data))
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                // Throws InvalidCastException when the stored object is not a T.
                retVal = (T)(binFormatter.Deserialize(memStream));
            }
            return retVal;
        }

        /// <summary>
        /// Perform a deep Copy of an object
        /// </summary>
        /// <param name="obj2cpy">object to copy</param>
        /// <returns>Copied object</returns>
        public static object DeepCopyObject(object obj2cpy)
        { return DeepCopyObject(obj2cpy, false); }

        /// <summary>
        /// Perform a deep Copy of an object
        /// </summary>
        /// <param name="obj2cpy">object to copy</param>
        /// <param name="throwException">True to throw exception if copy fails</param>
        /// <returns>Copied object</returns>
        public static object DeepCopyObject(object obj2cpy, bool throwException)
        {
            if (obj2cpy == null) return null;
            MemoryStream memStream = new MemoryStream();
            object retVal = null;
            try
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Serialize(memStream, obj2cpy);
                // Deserialize reads from the current position, which is at the end after
                // Serialize.
                memStream.Position = 0;
                retVal = binFormatter.Deserialize(memStream);
            }
            catch
            {
                // With throwException false, any failure returns null, the same as null input.
                if (throwException) throw;
            }
            finally
            {
                // Closed on every path.
                memStream.Close();
            }
            return retVal;
        }
    }
}
