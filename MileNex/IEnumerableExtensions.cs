/*
 * Turns non-generic sequences into arrays or enumerators and adds sequence helpers, including
 * round-robin splitting, index lookup and a recursive search for subsets summing to a target. Each
 * public FindCombinations overload sorts its input and passes it to a private worker, which calls
 * the public overload again on the remaining tail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MileNex {

    public static class IEnumerableExtensions {
        /// <summary>
        /// Elements go into an ArrayList first because the count is unknown;
        /// ArrayList.ToArray(type) throws if an element cannot be stored in an array of that type.
        /// </summary>
        public static Array ToArray(this IEnumerable enm, Type type) {
            ArrayList a = new ArrayList();
            foreach (object o in enm)
                a.Add(o);
            return a.ToArray(type);
        }

        /// <summary>
        /// Runs lazily: each element is cast to T only when the enumerator reaches it, so a
        /// mismatching element throws then, not at the call.
        /// </summary>
        public static IEnumerator<T> ToEnumerator<T>(this IEnumerable enm) {
            foreach (T t in enm)
                yield return t;
        }

        public static T[] ToArray<T>(this IEnumerable enm) {
            List<T> l = new List<T>();
            foreach (T t in enm)
                l.Add(t);
            return l.ToArray();
        }

        /// <summary>
        /// Deals items round-robin by index modulo parts: a,b,c,d,e with parts 2 gives {a,c,e} and
        /// {b,d}; parts of zero or less gives no groups.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> list, int parts) {
            if (parts > 0)
                return list.Select((item, index) => new {index, item}).GroupBy(x => x.index % parts).Select(x => x.Select(y => y.item));
            return new List<List<T>>();
        }

        public static int GetIndexOf<T>(this IEnumerable<T> list, T obj) {
            int i = 0;
            foreach (T t in list) {
                // object.Equals lets null match null; the result is the zero-based position of the
                // first match, or -1.
                if (object.Equals(t, obj))
                    return i;
                i++;
            }
            return -1;
        }

        public static void AddIfNotNull<T>(this ICollection<T> collection, T item) where T : class {
            if (item != null)
                collection.Add(item);
        }

        /// <summary>
        /// Adds the key, or overwrites the value it already has.
        /// </summary>
        public static void AddOrSet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value) {
            dictionary[key] = value;
        }

        #region FindCombinations

        /// <summary>
        /// For 1,2,3 with total 3: taking 1 leaves 2, matched by {2}; taking 2 leaves 1, which {3}
        /// overshoots; taking 3 leaves 0, giving {1,2} and {3}.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> FindCombinations<T>(this IEnumerable<T> objs, decimal total) {
            return FindCombinationsInternal(objs.OrderBy(x => x), total);
        }

        public static IEnumerable<IEnumerable<T>> FindCombinations<T>(this IEnumerable<T> objs, Func<T, decimal> decimalPropSelector, decimal total, decimal margin, bool ignoreZeroValues = true) {
            return FindCombinationsInternal(objs.OrderBy(x => decimalPropSelector(x)), decimalPropSelector, total, margin, ignoreZeroValues);
        }

        private static IEnumerable<IEnumerable<T>> FindCombinationsInternal<T>(this IEnumerable<T> objs, decimal total) {
            // Reaching exactly zero ends a branch with one empty combination; a branch that runs
            // out of items first yields nothing.
            if (total == 0)
                return new[]
                       {
                           new T[0]
                       };
            return objs.SelectMany((o, i) => IEnumerableExtensions.FindCombinations(objs.Skip(i + 1), total - Convert.ToDecimal(o)).Select(c => (new[] { o }).Concat(c))).Distinct();
        }

        private static IEnumerable<IEnumerable<T>> FindCombinationsInternal<T>(this IEnumerable<T> objs, Func<T, decimal> decimalPropSelector, decimal total, decimal margin, bool ignoreZeroValues = true) {
            // Any remaining total whose absolute value is within the margin counts as a match.
            if (total == 0 || Math.Abs(total) <= Math.Abs(margin))
                return new[]
                       {
                           new T[0]
                       };
            return objs.SelectMany((o, i) => IEnumerableExtensions.FindCombinations(objs.Where(x => ignoreZeroValues ? decimalPropSelector(o) > 0 : true).Skip(i + 1), decimalPropSelector, total - decimalPropSelector(o), margin, ignoreZeroValues).Select(c => (new[] {o}).Concat(c))).Distinct();
        }

        #endregion
    }

}
