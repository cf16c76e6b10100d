using System;
using System.Linq;
using System.Globalization;
using System.Runtime.Serialization;
using System.Threading;
using MileNex.Serialization;
using System.Xml.Serialization;

namespace MileNex
{
    /// <summary>
    /// Serialized through PropsSerializationSurrogate, which reads and writes the public
    /// properties.
    /// </summary>
    [Serializable]
    public class CultureSettings : ISerializable
    {
        private CultureInfo _Culture;

        /// <summary>
        /// LCID (ISO english name) of some preffered language.
        /// If the specified language is installed that language will be default.
        /// </summary>
        public static string PreferedDefaultISOLanguageName = String.Empty;
     
        /// <summary>
        /// Returns default language
        /// </summary>
        /// <returns></returns>
        public static CultureInfo GetDefaultLanguage()
        {
            // Lookup order: the preferred language, then the exact UI culture, then its two-letter
            // neutral form, then the first supported culture, then the UI culture unchecked.
            if (SupportedCultures.IsCultureInstalled(PreferedDefaultISOLanguageName))
                return SupportedCultures.GetCulture(PreferedDefaultISOLanguageName);
            else if (SupportedCultures.IsCultureInstalled(CultureInfo.CurrentUICulture.Name))
                return CultureInfo.CurrentUICulture;
            else if (SupportedCultures.IsCultureInstalled(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName))
                return SupportedCultures.GetCulture(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            else if (SupportedCultures.GetSupportedCultures().Any())
                return SupportedCultures.GetSupportedCultures()[0];

            return CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// Creates new instance of CultureSettings
        /// </summary>
        public CultureSettings()
        {

        }

        public CultureSettings(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context);
        }

        /// <summary>
        /// Gets or sets language.
        /// </summary>
        /// <value>The language.</value>
        public string Language
        {
            get
            {
                // Reading Language resolves a default culture on first access, so it is never null
                // even when nothing was set.
                return Culture.Name;
            }

            set
            {
                // A value that is not installed leaves the current culture unchanged, because the
                // Culture setter ignores it silently.
                Culture = SupportedCultures.GetCulture(value);
            }
        }

        /// <summary>
        /// Culture used for language.
        /// </summary>
        /// <value>The culture.</value>
        [XmlIgnore()]
        public CultureInfo Culture
        {
            get
            {
                if (_Culture == null)
                    _Culture = GetDefaultLanguage();
                return _Culture;
            }

            set
            {
                if (!SupportedCultures.IsCultureInstalled(value))
                    return;
                _Culture = value;
            }
        }

        /// <summary>
        /// Applies this language settings for current thread
        /// </summary>
        public void ApplyCultureSettings()
        {
            ApplyCultureSettingsTo(Thread.CurrentThread);
        }

        /// <summary>
        /// Applies this language settings for the given thread
        /// </summary>
        public void ApplyCultureSettingsTo(Thread thr)
        {
            try
            {
                // Errors are logged, not thrown, so the caller cannot tell whether the language
                // was applied.
                thr.CurrentUICulture = new CultureInfo(Language);
                
            }
            catch (Exception e)
            {
                ExceptionHandler.LogException(new Exception("Could not set language.", e));
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }
    }


}
