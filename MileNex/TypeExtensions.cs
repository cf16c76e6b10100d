/*
 * Answers reflection questions about types: where in a base chain an interface is first
 * implemented, which loaded types derive from or implement a type, and whether a type is a
 * built-in numeric type. HasInterface rests on FindBaseTypeWithInterface, which walks up the base
 * chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace MileNex {

    public static class TypeExtensions {
        public static bool HasInterface(this Type t, Type interfaceType) {
            return t.HasInterface(interfaceType, true);
        }
    
        public static bool HasInterface(this Type t, Type interfaceType, bool inherit) {
            Type baseType = t.FindBaseTypeWithInterface(interfaceType);
            // With inherit false, the result is true only when t is the topmost type in its chain
            // implementing the interface, so a class inheriting it from a base class gives false.
            return (inherit) ? baseType != null : t.Equals(baseType);
        }

        public static Type FindBaseTypeWithInterface(this Type t, Type interfaceType) {
            Type result = null;

            if (interfaceType.IsAssignableFrom(t))
                result = t;
            else
                return result;

            // Climbs while the base still implements it: if A implements I, B derives from A and C
            // from B, then C yields A. A t that does not implement it yields null.
            while (result.BaseType != null && interfaceType.IsAssignableFrom(result.BaseType))
                result = result.BaseType;
            
            return result;
        }

        /// <summary>
        /// Retrieves all types that are subclasses of the type it's invoked on.
        /// Passing System into ExcludeSystemTypes can speed up the search for types.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="assemblies"></param>
        /// <returns></returns>
        public static List<Type> GetSubclassesOf(this Type type, bool excludeSystemTypes, IEnumerable<Assembly> assemblies = null) {
            List<Type> l = new List<Type>();

            // Without assemblies, every assembly loaded into the current application domain is
            // scanned.
            assemblies = assemblies ?? Thread.GetDomain().GetAssemblies();

            foreach (Assembly assembly in assemblies) {
                // An exception while scanning an assembly, such as a type load failure, ends that
                // assembly's scan and the loop moves on; types already added stay.
                try {
                    // With excludeSystemTypes, only assemblies whose full name begins with
                    // "System." are skipped.
                    if (!excludeSystemTypes || (excludeSystemTypes && !assembly.FullName.StartsWith("System."))) {
                        foreach (Type ltype in assembly.GetTypes()) {
                            if (type.IsInterface) {
                                // Interfaces match by full name through GetInterface; classes
                                // match through IsSubclassOf, which leaves out the type itself.
                                if (ltype.GetInterface(type.FullName) != null)
                                    l.Add(ltype);
                            }
                            else if (ltype.IsSubclassOf(type))
                                l.Add(ltype);
                        }
                    }
                }
                catch {
                }
            }
            return l;
        }

        public static bool IsNumber(this Type t) {
            List<Type> l = new List<Type> {
                                              typeof (byte),
                                              typeof (sbyte),
                                              typeof (decimal),
                                              typeof (double),
                                              typeof (float),
                                              typeof (short),
                                              typeof (ushort),
                                              typeof (int),
                                              typeof (uint),
                                              typeof (long),
                                              typeof (ulong)
                                          };
            // True only for the eleven listed types; char, bool, nullable forms and enums give
            // false.
            return l.Contains(t);
        }

        /// <summary>
        /// Returns whether a type is the same type or a subclass of a given type. This method doesn't add
        /// much but makes code more readable.
        /// </summary>
        /// <param name="t"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsSameOrSubclassOf(this Type t, Type c) {
            // IsSubclassOf ignores interfaces, so a class implementing an interface c gives false.
            return t.Equals(c) || t.IsSubclassOf(c);
        }
    }
}
