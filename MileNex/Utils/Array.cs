using System;

namespace MileNex.Utils
{
    /// <summary>
    /// This name hides System.Array in this namespace, hence the qualified parameter types.
    /// </summary>
    public class Array
    {
        /// <summary>
        /// Method to compare two arrays contents data
        /// </summary>
        /// <param name="array1">1rst array</param>
        /// <param name="array2">2nd array</param>
        /// <returns>True if content is identical</returns>
        public static bool CompareContent(System.Array array1, System.Array array2)
        {
            //Return if one of the array is null
            if (array1 == null && array2 == null) return true;
            else if (array1 == null || array2 == null) return false;
            else if (array1.Length != array2.Length) return false;
            //Both arrays have the same length
            for (int i = 0; i < array1.Length; i++)
            {
                // GetValue(int) needs one-dimensional arrays. Boxed values compare by value, so
                // int 1 and long 1 differ.
                if (!object.Equals(array1.GetValue(i), array2.GetValue(i))) return false;
            }
            return true;
        }
    }
}
