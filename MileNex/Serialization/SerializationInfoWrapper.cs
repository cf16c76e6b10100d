using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace MileNex.Serialization
{
    /// <summary>
    /// Generic expended Wrapper class for serialization and helpful in Serialize() functions
    /// Used to support all kind of lists, dictionary etc
    /// </summary>
    public class SerializationInfoWrapper
    {
        private SerializationInfo _SI;
        /// <summary>
        /// Class contructor
        /// </summary>
        /// <param name="si">serialization info object</param>
        public SerializationInfoWrapper(SerializationInfo si)
        {
            _SI = si;
        }
        /// <summary>
        /// Returns whether the value specified exists in the SerializationInfoWrapper instance or not
        /// </summary>
        public bool HasValue(string name)
        {
            bool ret = false;
            try
            {
                _SI.GetValue(name, typeof(object));
                ret = true;
            }
            catch
            {
            }
            return ret;
        }
        /// <summary>
        /// Getter for ulong value in SerializationInfoWrapper instance
        /// </summary>
        public ulong GetUInt64(string name, ulong defaultValue)
        {
            try
            {
                return _SI.GetUInt64(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for uint value in SerializationInfoWrapper instance
        /// </summary>
        public uint GetUInt32(string name, uint defaultValue)
        {
            try
            {
                return _SI.GetUInt32(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for ushort value in SerializationInfoWrapper instance
        /// </summary>
        public ushort GetUInt16(string name, ushort defaultValue)
        {
            try
            {
                return _SI.GetUInt16(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for boolean value in SerializationInfoWrapper instance
        /// </summary>
        public bool GetBoolean(string name, bool defaultValue)
        {
            try
            {
                return _SI.GetBoolean(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for double value in SerializationInfoWrapper instance
        /// </summary>
        public double GetDouble(string name, double defaultValue)
        {
            try
            {
                return _SI.GetDouble(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for float value in SerializationInfoWrapper instance
        /// </summary>
        public float GetFloat(string name, float defaultValue)
        {
            try
            {
                return (float)_SI.GetDouble(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for decimal value in SerializationInfoWrapper instance
        /// </summary>
        public decimal GetDecimal(string name, decimal defaultValue)
        {
            try
            {
                return _SI.GetDecimal(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for DateTime value in SerializationInfoWrapper instance
        /// </summary>
        public DateTime GetDateTime(string name, DateTime defaultValue)
        {
            try
            {
                return _SI.GetDateTime(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for long value in SerializationInfoWrapper instance
        /// </summary>
        public long GetInt64(string name, long defaultValue)
        {
            try
            {
                return _SI.GetInt64(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for short value in SerializationInfoWrapper instance
        /// </summary>
        public short GetInt16(string name, short defaultValue)
        {
            try
            {
                return _SI.GetInt16(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for int value in SerializationInfoWrapper instance
        /// </summary>
        public int GetInt32(string name, int defaultValue)
        {
            try
            {
                return _SI.GetInt32(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for string value in SerializationInfoWrapper instance
        /// </summary>
        public string GetString(string name, string defaultValue)
        {
            try
            {
                return _SI.GetString(name);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for Object value format in SerializationInfoWrapper instance
        /// </summary>
        public object GetValue(string name, Type type)
        {
            return GetValue(name, type, null);
        }
        /// <summary>
        /// Getter for Object value format in SerializationInfoWrapper instance
        /// </summary>
        public object GetValue(string name, Type type, object defaultValue)
        {
            try
            {
                return (object)_SI.GetValue(name, type);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Getter for Object Generic value in SerializationInfoWrapper instance
        /// </summary>
        public T GetValue<T>(string name)
        {
            return GetValue<T>(name, default(T));
        }
        /// <summary>
        /// Getter for Object Generic value in SerializationInfoWrapper instance
        /// </summary>
        public T GetValue<T>(string name, object defaultValue)
        {
            return (T)GetValue(name, typeof(T), defaultValue);
        }
        /// <summary>
        /// Getter for a list of items stored in SerializationInfoWrapper instance
        /// </summary>
        public IList GetList(string name, Type typeOfItems)
        {
            ArrayList ret = new ArrayList();
            GetList(name, typeOfItems, ret);
            return ret;
        }
        /// <summary>
        /// Getter for a list of items stored in SerializationInfoWrapper instance
        /// </summary>
        public void GetList(string name, Type typeOfItems, IList list)
        {
            int count = GetInt32(name + ".Count", 0);
            for (int i = 0; i < count; i++) list.Add(GetValue(name + ".Item" + i, typeOfItems));
        }
        /// <summary>
        /// Setter for a list of items stored in SerializationInfoWrapper instance
        /// </summary>
        public void AddList(string name, IList list)
        {
            AddList(name, (IEnumerable)list);
        }
        /// <summary>
        /// Setter for a list of items stored in SerializationInfoWrapper instance
        /// </summary>
        public void AddList(string name, IEnumerable list)
        {
            int count = 0;
            foreach (object o in list)
            {
                _SI.AddValue(name + ".Item" + count, o);
                count++;
            }
            _SI.AddValue(name + ".Count", count);
        }
        /// <summary>
        /// Getter for a Generic list of items stored in SerializationInfoWrapper instance
        /// </summary>
        public IList<T> GetList<T>(string name)
        {
            IList<T> ret = new List<T>();
            int count = GetInt32(name + ".Count", 0);
            for (int i = 0; i < count; i++) ret.Add((T)GetValue(name + ".Item" + i, typeof(T)));
            return ret;
        }
        /// <summary>
        /// Setter for a list of items stored in SerializationInfoWrapper instance
        /// </summary>
        public void AddEnumeration(string name, IEnumerable items)
        {
            int count = 0;
            foreach (object o in items)
            {
                _SI.AddValue(name + ".Item" + count, o);
                count++;
            }
            _SI.AddValue(name + ".Count", count);
        }
        /// <summary>
        /// Getter for a Generic dictionary of items stored in SerializationInfoWrapper instance
        /// </summary>
        public IDictionary<TKey, TValue> GetDictionary<TKey, TValue>(string name)
        {
            IDictionary<TKey, TValue> ret = new Dictionary<TKey, TValue>();
            int count = GetInt32(name + ".Count", 0);
            for (int i = 0; i < count; i++)
            {
                ret.Add(
                    (TKey)GetValue(name + ".Key" + i, typeof(TKey)),
                    (TValue)GetValue(name + ".Value" + i, typeof(TValue)));
            }
            return ret;
        }
        /// <summary>
        /// Getter for a Generic dictionary of items stored in SerializationInfoWrapper instance
        /// </summary>
        public void GetDictionary<TKey, TValue>(string name, Type keyType, Type valueType, IDictionary dic)
        {
            int count = GetInt32(name + ".Count", 0);
            for (int i = 0; i < count; i++)
            {
                dic.Add(
                    GetValue(name + ".Key" + i, keyType),
                    GetValue(name + ".Value" + i, valueType));
            }
        }
        /// <summary>
        /// Setter for a dictionary of items stored in SerializationInfoWrapper instance
        /// </summary>
        public void AddDictionary(string name, IDictionary dic)
        {
            int count = 0;
            foreach (object key in dic.Keys)
            {
                _SI.AddValue(name + ".Key" + count, key);
                _SI.AddValue(name + ".Value" + count, dic[key]);
                count++;
            }
            _SI.AddValue(name + ".Count", count);
        }
    }
}
