/*
 * Converts enum values to and from localized display strings read from each enum assembly's
 * Properties.Resources, using keys of the form TypeName_ValueName. RegisterConverter attaches this
 * converter to System.Enum through TypeDescriptor. ConvertTo resolves text through
 * InternalGetString, while ConvertFrom uses a per-culture reverse table that GetLookupTable builds
 * by running ConvertTo over every standard value. Enums from an assembly titled System fall back
 * to plain EnumConverter behaviour.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.ComponentModel;

namespace MileNex.Utils
{
    public class LocalizedEnumConverter : EnumConverter
    {
        Dictionary<CultureInfo, Dictionary<string, object>> _lookupTables;

        public static void RegisterConverter()
        {
            TypeDescriptor.AddAttributes(
                typeof(Enum),
                new Attribute[] { new TypeConverterAttribute(typeof(LocalizedEnumConverter)) });
        }

        Assembly _OwnAssembly;

        /// <summary>
        /// Shared by all instances; only types that declare a TypeConverterAttribute get an entry,
        /// and that entry may be null when no usable constructor exists.
        /// </summary>
        static Dictionary<Type, TypeConverter> _KnownConverters = new Dictionary<Type, TypeConverter>();
        private static string GetAssemblyTitle(System.Type type)
        {
            return type != null ? type.Assembly.GetAttribute<AssemblyTitleAttribute>().Title : string.Empty;
        }
        public LocalizedEnumConverter(Type type)
            : base(type)
        {
            _lookupTables = new Dictionary<CultureInfo, Dictionary<string, object>>();
            _OwnAssembly = Assembly.GetAssembly(this.GetType());
            // A null type yields an empty title and so counts as non-System.
            IsNonSystem = !string.Equals(GetAssemblyTitle(type), "System");
        }

        bool _isNonSystem;
        public bool IsNonSystem
        {
            get { return _isNonSystem; }
            private set { _isNonSystem = value; }
        }

        private Dictionary<string, object> GetLookupTable(
            CultureInfo culture)
        {
            Dictionary<string, object> _table = null;
            if (culture == null)
                culture = CultureInfo.CurrentCulture;

            try
            {
                if (!_lookupTables.TryGetValue(culture, out _table))
                {
                    //_lookupTables here is a dictionary containing localized values for specified cultures.
                    //we can have multiple specific culture dictionaries so the GetLookupTable will return one for the value.
                    //here we create the specific culture dictionary and store it into the cache.
                    _table = new Dictionary<string, object>();
                    string key;
                    foreach (Object val in GetStandardValues())
                    {
                        // ConvertToString routes through this class's ConvertTo, so the key is the
                        // resource text, or the enum name when none matches; when two members
                        // share a text, the first standard value keeps it.
                        key = ConvertToString(null, culture, val);
                        //key here will be the localized value of the enum
                        if (key != null && !_table.ContainsKey(key))
                        {
                            _table.Add(key, val);
                        }
                    }
                    // A null culture was replaced by CurrentCulture, and CheckCulture inside
                    // ConvertTo swaps that for CurrentUICulture, so this table holds UI-culture
                    // texts.
                    _lookupTables.AddOrSet(culture, _table);
                }
            }
            catch (Exception ex)
            {
                // Nothing is cached when this path is reached before AddOrSet, so the next call
                // rebuilds the table.
                ExceptionHandler.LogException(ex);
            }

            return _table;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            //first we want to if this is enum from non-system assembly and not empty
            if (IsNonSystem && value is string)
            {
                //we get the lookuptable for the culture, getting specific to neutral, if needed.
                Dictionary<string, object> _table = GetLookupTable(culture);
                object _returnValue = null;

                //if lookup succeeds, we return
                if (_table.TryGetValue((string)value, out _returnValue))
                {
                    // Example: a resource AdapterType_Ethernet with text Ethernet-Port maps that
                    // text back to the value; the plain name Ethernet misses the table and is
                    // parsed by the base converter.
                    return _returnValue;
                }
                else
                {
                    //else we call base class for resolving the value
                    return base.ConvertFrom(context, CheckCulture(culture), value);
                }
            }
            else
            {
                //if enum is from system assembly, it will be resolved by the base class.
                return base.ConvertFrom(context, culture, value);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object _retObj = null;
            if (IsNonSystem && value != null && destinationType == typeof(System.String))
            {
                // A converter declared on the enum type takes priority over the resource lookup,
                // unless it is this converter itself.
                TypeConverter _subConv = GetTypeConverter(value.GetType());
                // GetTypeConverter reads only attributes compiled onto the enum type, not the one
                // RegisterConverter adds, so an enum without its own attribute goes to the
                // resource lookup.
                if (_subConv != null && !(_subConv is LocalizedEnumConverter))
                    _retObj = _subConv.ConvertTo(context, culture, value, destinationType);
                else
                    _retObj = InternalGetString(value, CheckCulture(culture), true);
            }

            // A null result, from a missing resource, a null value or a non-string target, falls
            // back to EnumConverter, which gives the member name.
            if (_retObj == null)
                return base.ConvertTo(context, culture, value, destinationType);
            else
                return _retObj;
        }

        private CultureInfo CheckCulture(CultureInfo ci)
        {
            // Reference comparison: only the exact CurrentCulture instance is swapped, so resource
            // text follows the UI language; any other culture passes through unchanged.
            if (object.ReferenceEquals(ci, CultureInfo.CurrentCulture))
                return CultureInfo.CurrentUICulture;
            return ci;
        }

        private static TypeConverter GetTypeConverter(Type objType)
        {
            if (!_KnownConverters.ContainsKey(objType))
            {
                object[] _attr = objType.GetCustomAttributes(typeof(TypeConverterAttribute), true);
                // Types without the attribute are not cached, so their attributes are read again
                // on every call.
                if (_attr != null && _attr.Length > 0)
                {
                    TypeConverter _ret = null;
                    // A constructor taking the enum Type is preferred; otherwise a parameterless
                    // one is used, and a converter type with neither is cached as null.
                    ConstructorInfo _info = Type.GetType(((TypeConverterAttribute)_attr[0]).ConverterTypeName).GetConstructor(new Type[] { typeof(Type) });
                    if (_info == null)
                    {
                        _info = Type.GetType(((TypeConverterAttribute)_attr[0]).ConverterTypeName).GetConstructor(Type.EmptyTypes);
                        if (_info != null)
                            _ret = _info.Invoke(new object[] { }) as TypeConverter;
                    }
                    else
                        _ret = _info.Invoke(new object[1] { objType }) as TypeConverter;
                    _KnownConverters.Add(objType, _ret);
                }
                else
                    return null;
            }
            return _KnownConverters[objType];
        }

        /// <summary>
        /// Caches resourcemanagers for assemblies
        /// </summary>
        private static Dictionary<string, ResourceManager> _CachedResourcesManagers = new Dictionary<string, ResourceManager>();

        public static string GetString(object value)
        {
            return GetString(value, CultureInfo.CurrentUICulture);
        }

        public static string GetString(object value, CultureInfo culture)
        {
            return InternalGetString(value, culture, false);
        }

        private static string InternalGetString(object value, CultureInfo culture, bool nullIfNotFound)
        {
            string _loc = null;
            Type enumType = value.GetType();
            string _title = GetAssemblyTitle(enumType);
            if (!string.Equals(_title, "System"))
            {
                ResourceManager _mgr = null;
                if (_CachedResourcesManagers.ContainsKey(_title))
                    _mgr = _CachedResourcesManagers[_title];
                else
                {
                    // The base name assumes the root namespace equals the assembly title, so title
                    // MileNex gives MileNex.Properties.Resources; assemblies sharing a title share
                    // one cached manager.
                    string _resourceName = string.Format("{0}.Properties.Resources", _title);
                    _mgr = new ResourceManager(_resourceName, Assembly.GetAssembly(enumType));
                    _CachedResourcesManagers.Add(_title, _mgr);
                }

                if (_mgr != null)
                {
                    try
                    {
                        // Example: AdapterType.Ethernet gives AdapterType_Ethernet, since Name
                        // omits namespace and enclosing type. A missing key yields null, and
                        // swallowed exceptions such as a missing resource file leave null too.
                        string key = string.Format("{0}_{1}", enumType.Name, value.ToString());
                        _loc = _mgr.GetString(key, culture);
                    }
                    catch { }
                }
            }

            // ConvertTo asks for null so it can defer to its base; the public GetString overloads
            // get the enum name instead.
            if (nullIfNotFound)
                return _loc;
            return _loc ?? value.ToString();
        }
    }
}
