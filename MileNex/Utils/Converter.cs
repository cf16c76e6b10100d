using System;

namespace MileNex.Utils
{
    /// <summary>
    /// Converter tools
    /// </summary>
    public class GenericConverter
    {
        /// <summary>
        /// Convers a value to a specific typed value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool TryConvert<T>(object value, out T result)
        {
            result = default(T);
            if (value == null || value == DBNull.Value)
                return false;
            // An exact type match is returned as is, with no conversion.
            if (typeof(T) == value.GetType())
            {
                result = (T)value;
                return true;
            }
            var valueTypeName = typeof(T).Name;
            try
            {
                // Nullable<T> names contain "Nullable", and enums derive from System.Enum.
                // Convert.ChangeType cannot target either, so a TypeDescriptor converter is used.
                if (valueTypeName.IndexOf(typeof(System.Nullable).Name, StringComparison.Ordinal) > -1 ||
                    (typeof(T).BaseType != null && typeof(T).BaseType.Name.IndexOf(typeof(System.Enum).Name, StringComparison.Ordinal) > -1))
                {
                    var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
                    result = (T)converter.ConvertFrom(value);
                }
                else
                {
                    // The value must implement IConvertible, and strings parse under the current
                    // culture.
                    result = (T)Convert.ChangeType(value, typeof(T));
                }
            }
            catch
            {
                // result keeps default(T) because the throwing call never assigned it.
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Converter Extention
    /// </summary>
    public static class ConverterEx
    {
        /// <summary>
        /// Converts a value to expected type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T ConvertOrDefault<T>(this object value)
        {
            var retVal = default(T);
            // The outcome is ignored, so a failed conversion and a converted default look alike.
            GenericConverter.TryConvert(value, out retVal);
            return retVal;
        }

        /// <summary>
        /// Converts a value to expected type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TryConvert<T>(this object value, out T result)
        {
            return GenericConverter.TryConvert(value, out result);
        }
    }
}
