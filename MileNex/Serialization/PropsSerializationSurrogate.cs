using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MileNex.Serialization
{
    /// <summary>
    /// Default ISerializable work for settings classes: every public property with a public getter
    /// and setter is stored under its own name, except those marked [XmlIgnore].
    /// </summary>
    public static class PropsSerializationSurrogate
    {
        public static void DefaultGetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            foreach (PropertyInfo property in GetProperties(obj.GetType()))
                info.AddValue(property.Name, property.GetValue(obj, null), property.PropertyType);
        }

        /// <summary>
        /// Properties with no stored value keep the value the object already has, so data saved
        /// by an older version still loads.
        /// </summary>
        public static object DefaultSetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector = null)
        {
            var stored = new HashSet<string>();
            foreach (SerializationEntry entry in info)
                stored.Add(entry.Name);

            foreach (PropertyInfo property in GetProperties(obj.GetType()))
                if (stored.Contains(property.Name))
                    property.SetValue(obj, info.GetValue(property.Name, property.PropertyType), null);
            return obj;
        }

        /// <summary>
        /// A property redeclared in a subclass is taken once, from the most derived class.
        /// </summary>
        private static IEnumerable<PropertyInfo> GetProperties(Type type)
        {
            var names = new HashSet<string>();
            for (Type t = type; t != null; t = t.BaseType)
                foreach (PropertyInfo property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (property.GetGetMethod() != null && property.GetSetMethod() != null &&
                        property.GetIndexParameters().Length == 0 &&
                        !Attribute.IsDefined(property, typeof(XmlIgnoreAttribute)) && names.Add(property.Name))
                        yield return property;
        }
    }
}
