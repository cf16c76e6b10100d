/*
 * Extracts, converts and formats strings: splitting at capitals, taking tails, pulling numeric
 * text out of mixed input and parsing it with fallbacks, escaping to C# literals, copying into
 * SecureString, edit distance and fixed-width padding. The numeric helpers use the current
 * culture's separators, so GetInteger and GetDecimal depend on the thread culture through
 * GetStringNumber.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.CSharp;

namespace MileNex {

    public static class StringExtensions {
        /// <summary>
        /// "HelloWorld" gives "Hello World", or "hello world" with lowerCapitals; text before the
        /// first capital is not matched, so "myValue" gives "Value".
        /// </summary>
        public static string InsertSpaceBeforeCapitals(this string s, bool lowerCapitals) {
            List<string> l = SplitStringAtCapitals(s);
            if (l == null || !l.Any())
                return string.Empty;

            StringBuilder b = new StringBuilder();
            foreach (string caps in l)
                b.AppendFormat("{0} ", caps);

            if (lowerCapitals)
                return b.ToString(0, Math.Max(b.Length - 1, 0)).ToLower();
            return b.ToString(0, Math.Max(b.Length - 1, 0));
        }

        public static List<string> SplitStringAtCapitals(this string s) {
            List<string> lst = new List<string>();

            Regex r = new Regex("[A-Z][^A-Z]*", RegexOptions.None);
            MatchCollection ms = r.Matches(s);
            foreach (Match m in ms)
                lst.Add(m.Value);
            return lst;
        }

        public static string EndSubString(this string s, int length) {
            if (string.IsNullOrEmpty(s))
                return s;
            // Keeps the last length characters: "abcdef" with 3 gives "def"; a length beyond the
            // string returns it whole.
            return s.Substring(Math.Max(s.Length - length, 0));
        }

        public static string SubstringFromEnd(this string s, string value) {
            int ind = s.LastIndexOf(value);
            // Returns the text after the last occurrence, or s unchanged when absent: "a/b/c" with
            // "/" gives "c".
            return (ind < 0) ? s : s.Substring(ind + 1);
        }

        /// <summary>
        /// Retrieves a string that is a number, removing any artifacts.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string GetStringNumber(this string s) {
            return s.GetStringNumber(TypeOfNumber.Decimal);
        }

        public static string GetStringInteger(this string s) {
            return s.GetStringNumber(TypeOfNumber.Integer);
        }

        public static string GetStringDecimal(this string s) {
            return s.GetStringNumber(TypeOfNumber.Decimal);
        }

        public static string GetStringNumber(this string s, TypeOfNumber type) {
            string res = string.Empty;
            // Only the first character of each culture symbol is compared.
            char decimalSep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
            char groupSep = NumberFormatInfo.CurrentInfo.NumberGroupSeparator[0];
            char negativeSep = NumberFormatInfo.CurrentInfo.NegativeSign[0];

            // Keeps digits and the culture's separators: a minus only as the first kept character,
            // group separators only before a decimal separator, and only the first decimal
            // separator. In en-US, "Total: -1,234.5.6" gives "-1,234.56".
            if (type == TypeOfNumber.Decimal) {
                for (int i = 0; i < s.Length; i++) {
                    char c = s[i];
                    if ("0123456789".IndexOf(c) > -1 ||
                        c == decimalSep ||
                        c == groupSep ||
                        c == negativeSep) {
                        if (((c == negativeSep && res.Length == 0) || (c != negativeSep)) &&
                            ((c == groupSep && res.IndexOf(decimalSep) == -1) || (c != groupSep)) &&
                            ((c == decimalSep && res.IndexOf(decimalSep) == -1) || (c != decimalSep)))
                            res += c;
                    }
                }
            }
            else {
                // This branch never keeps the decimal separator; digits, group separators and a
                // leading minus are kept.
                for (int i = 0; i < s.Length; i++) {
                    char c = s[i];
                    if ("0123456789".IndexOf(c) > -1 || c == groupSep || c == negativeSep) {
                        if (((c == negativeSep && res.Length == 0) || (c != negativeSep)) &&
                            ((c == groupSep && res.IndexOf(decimalSep) == -1) || (c != groupSep)))
                            res += c;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Any parse failure, such as a lone minus or a value beyond int range, falls back to
        /// defaultValue, as does input with no digits.
        /// </summary>
        public static int GetInteger(this string s, int defaultValue) {
            try {
                string val = s.GetStringInteger();
                if (!string.IsNullOrEmpty(val))
                    return int.Parse(val, NumberStyles.Integer | NumberStyles.AllowThousands);
            }
            catch {
            }
            return defaultValue;
        }

        public static decimal GetDecimal(this string s, decimal defaultValue) {
            try {
                string val = s.GetStringDecimal();
                if (!string.IsNullOrEmpty(val))
                    return decimal.Parse(val);
            }
            catch {
            }
            return defaultValue;
        }

        public static string ToLiteral(this string s) {
            using (StringWriter writer = new StringWriter()) {
                var provider = new CSharpCodeProvider();
                var expression = new CodePrimitiveExpression(s);

                // The C# generator writes s as a quoted literal with escapes, so a tab inside it
                // comes out as \t.
                provider.GenerateCodeFromExpression(expression, writer, null);
                return writer.ToString();
            }
        }

        public static SecureString ToSecure(this string s, bool readOnly = true) {
            if (s == null)
                throw new ArgumentNullException();
        
            // Pinning the string lets the SecureString constructor copy its characters from a
            // pointer; the project must allow unsafe code.
            unsafe {
                fixed (char* chars = s) {
                    SecureString result = new SecureString(chars, s.Length);
                    // By default the result is read-only, so later changes such as AppendChar
                    // throw.
                    if (readOnly)
                        result.MakeReadOnly();
                    return result;
                }
            }
        }

        /// <summary>
        /// Compare strings
        /// </summary>
        /// <param name="current"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        public static int GetLevenshteinDistance(this string current, string other) {
            if (string.IsNullOrEmpty(current)) {
                if (string.IsNullOrEmpty(other)) {
                    return 0;
                }

                return other.Length;
            }

            if (string.IsNullOrEmpty(other)) {
                return current.Length;
            }

            // swap
            if (current.Length > other.Length) {
                // After the swap, current is the shorter string and other the longer, whose length
                // sets the row width.
                var swap = other;
                other = current;
                current = swap;
            }

            var otherLength = other.Length;
            var currentLength = current.Length;
            // Only two rows are kept: slot i&1 is filled from row i-1 in the other slot. Row 0
            // starts as 0,1,2,..., the distance from an empty prefix.
            var rows = new int[2, otherLength + 1];
            for (var j = 1; j <= otherLength; j++) {
                rows[0, j] = j;
            }

            var row = 0;
            for (var i = 1; i <= currentLength; i++) {
                row = i & 1;
                rows[row, 0] = i;
                var prevRow = row ^ 1;
                for (var j = 1; j <= otherLength; j++) {
                    var sourceCost = other[j - 1] == current[i - 1] ? 0 : 1;
                    // Each cell takes the cheapest of deletion, insertion or substitution, which
                    // is free when characters match; "kitten" and "sitting" end at 3.
                    rows[row, j] = Math.Min(Math.Min(rows[prevRow, j] + 1, rows[row, j - 1] + 1), rows[prevRow, j - 1] + sourceCost);
                }
            }

            // row holds the last filled row, so this cell is the distance between the whole
            // strings.
            return rows[row, otherLength];
        }

        /// <summary>
        /// Get a string with a fixed length. Either it will be cut off, or it will be padded by default using
        /// spaces. You can pad left or right and choose the padding character.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="fixedLength"></param>
        /// <param name="padRight"></param>
        /// <param name="paddingChar"></param>
        /// <returns></returns>
        public static string GetFixedLengthString(this string input, int fixedLength, bool padRight = false, char paddingChar = ' ', bool replaceNewLines = true, string replaceNewLinesStr = " ") {
            if (input == null)
                input = string.Empty;

            // A negative length becomes 1, while 0 passes through and cuts any input to empty.
            if (fixedLength < 0)
                fixedLength = 1;

            // Remove new lines
            if (replaceNewLines)
                input = input.Replace(Environment.NewLine, replaceNewLinesStr);

            // Shorter input is padded, on the left by default: "abc" to 5 gives "  abc", or "abc
            // " with padRight; longer input is cut, "abcdef" to 4 giving "abcd".
            if (input.Length != fixedLength) {
                if (input.Length < fixedLength) {
                    return (padRight) ? input.PadRight(fixedLength, paddingChar) : input.PadLeft(fixedLength, paddingChar);
                }
                else {
                    return input.Substring(0, fixedLength);
                }
            }

            return input;
        }
    }
}
