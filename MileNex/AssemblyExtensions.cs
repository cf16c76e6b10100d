using System;
using System.Collections.Generic;
using System.Reflection;

namespace MileNex {

    public static class AssemblyExtensions {
        /// <summary>
        /// Only the exact type counts; attributes derived from T are skipped. Returns the first
        /// match, or default when none is found or asm is null.
        /// </summary>
        public static T GetAttribute<T>(this Assembly asm) where T : Attribute {
            var result = default(T);

            if (asm == null)
                return result;

            object[] attrs = asm.GetCustomAttributes(true);

            foreach (object obj in attrs) {
                if (obj.GetType().Equals(typeof (T))) {
                    result = (T) obj;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Find all types within an Assembly that are a sub-class of given 'baseType'.
        /// Parameter classOnly controls whether you want only class-types, or also
        /// struct-types etc. true means only return classes.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="baseType"></param>
        /// <param name="classOnly"></param>
        /// <returns></returns>
        public static IEnumerable<Type> FindDerivedTypes(this Assembly assembly, Type baseType, bool classOnly = true) {
            // This is an iterator, so the null checks throw only when enumeration starts, not at
            // the call.
            if (assembly == null)
                throw new ArgumentNullException("assembly", "Assembly must be defined");
            if (baseType == null)
                throw new ArgumentNullException("baseType", "Parent Type must be defined");

            // GetTypes throws if any type in the assembly fails to load, and nothing here catches
            // it.
            Type[] types = assembly.GetTypes();

            foreach (Type type in types) {
                if (classOnly && !type.IsClass)
                    continue;

                // Type can either be an interface that is implemented in the assembly, or a class that
                // is a subclass of the base type.
                if (baseType.IsInterface) {
                    // Interfaces are matched by full name. With classOnly false, interfaces
                    // deriving from baseType are returned too.
                    Type t = type.GetInterface(baseType.FullName);
                    if (t != null) {
                        yield return type;
                    }
                }
                else if (type.IsSubclassOf(baseType)) {
                    yield return type;
                }
            }
        }

    }
}
