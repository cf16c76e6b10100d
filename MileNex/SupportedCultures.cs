/*
 * Builds the list of cultures the program can show once, then answers lookups against it.
 * GetSupportedCultures scans the folders beside the entry assembly (or this assembly when there is
 * none) for the satellite file, caches the result in _Cultures and returns a copy, so changes to a
 * returned list don't reach the cache. GetCulture and both IsCultureInstalled overloads read that
 * cached list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace MileNex
{
    /// <summary>
    /// The languages the program can show: English, its built-in language, plus every culture
    /// with a satellite folder next to the program (for example nl\JallaVo.resources.dll).
    /// </summary>
    public static class SupportedCultures
    {
        /// <summary>
        /// Set only while null, so satellite folders added after the first call are not seen for
        /// the life of the process.
        /// </summary>
        private static List<CultureInfo> _Cultures;

        public static List<CultureInfo> GetSupportedCultures()
        {
            if (_Cultures == null)
            {
                var cultures = new List<CultureInfo> { CultureInfo.GetCultureInfo("en") };
                Assembly program = Assembly.GetEntryAssembly() ?? typeof(SupportedCultures).Assembly;
                string satellite = program.GetName().Name + ".resources.dll";
                foreach (string dir in Directory.GetDirectories(Path.GetDirectoryName(program.Location)))
                {
                    if (!File.Exists(Path.Combine(dir, satellite)))
                        continue;
                    try
                    {
                        // A folder name that is not a culture throws CultureNotFoundException and
                        // is skipped; Contains keeps an "en" folder from adding English twice.
                        var culture = CultureInfo.GetCultureInfo(Path.GetFileName(dir));
                        if (!cultures.Contains(culture))
                            cultures.Add(culture);
                    }
                    catch (CultureNotFoundException) { }
                }
                _Cultures = cultures;
            }
            return new List<CultureInfo>(_Cultures);
        }

        /// <summary>
        /// Matches the culture name, case-insensitively. Returns null for an empty or unsupported
        /// name.
        /// </summary>
        public static CultureInfo GetCulture(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            // For example, "NL" matches the culture named "nl".
            return GetSupportedCultures().FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsCultureInstalled(string name)
        {
            return GetCulture(name) != null;
        }

        public static bool IsCultureInstalled(CultureInfo culture)
        {
            // A null culture gives false instead of throwing.
            return culture != null && IsCultureInstalled(culture.Name);
        }
    }
}
