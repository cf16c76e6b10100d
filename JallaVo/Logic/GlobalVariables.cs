using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using MileNex.Logs;

namespace JallaVo.Logic
{
    /// <summary>
    /// Program-wide names, folders and persisted flags. The folders do not depend on ProgramSettings,
    /// which itself is stored in LocalUserFolder. The flags live in the options datastore: per user,
    /// except LimitOneInstanceOnPC, which is machine-wide.
    /// </summary>
    public static class GlobalVariables
    {
        public const string ProgramName = "JallaVo";

        private static readonly IGeneralOptionsDatastore m_Options = new RegistryOptionsDatastore(@"Software\" + ProgramName);

        /// <summary>
        /// Creates the program's folders and sends the main log to LogFolder.
        /// </summary>
        public static void Init()
        {
            Directory.CreateDirectory(LocalUserFolder);
            Directory.CreateDirectory(LogFolder);

            MainLogFile.LogFolder = LogFolder;
            MainLogFile.LogFileName = ProgramName;
        }

        public static string CompanyName
        {
            get
            {
                var attr = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(typeof(GlobalVariables).Assembly, typeof(AssemblyCompanyAttribute));
                return attr != null ? attr.Company : ProgramName;
            }
        }

        /// <summary>
        /// The user's own data folder of the program; it is created when first asked for.
        /// </summary>
        public static string LocalUserFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProgramName);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static string LogFolder
        {
            get { return Path.Combine(LocalUserFolder, "Logs"); }
        }

        public static string DateTimeInfoFormat
        {
            get { return "G"; }
        }

        public static string ListSeperator
        {
            get { return CultureInfo.CurrentCulture.TextInfo.ListSeparator; }
        }

        public static bool HasRegistrationInfoBeenSend
        {
            get { return GetBool("HasRegistrationInfoBeenSend", false); }
            set { m_Options.SetStringValue("HasRegistrationInfoBeenSend", value.ToString()); }
        }

        /// <summary>
        /// Set when the program has been used and the usage is not yet reported.
        /// </summary>
        public static bool MustNotify
        {
            get { return GetBool("MustNotify", false); }
            set { m_Options.SetStringValue("MustNotify", value.ToString()); }
        }

        public static DateTime LastUsageNotifySend
        {
            get
            {
                long ticks;
                return long.TryParse(m_Options.GetStringValue("LastUsageNotifySend"), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks)
                    ? new DateTime(ticks) : DateTime.MinValue;
            }
            set { m_Options.SetStringValue("LastUsageNotifySend", value.Ticks.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Machine-wide; the setter throws when the machine-wide store can't be written.
        /// </summary>
        public static bool LimitOneInstanceOnPC
        {
            get { return bool.TrueString.Equals(m_Options.GetStringValue("LimitOneInstanceOnPC", true, true), StringComparison.OrdinalIgnoreCase); }
            set { m_Options.SetStringValue("LimitOneInstanceOnPC", value.ToString(), true, false); }
        }

        /// <summary>
        /// The dealer reference, or null when none was entered.
        /// </summary>
        public static string PurchaseKey
        {
            get
            {
                string key = m_Options.GetStringValue("PurchaseKey");
                return string.IsNullOrEmpty(key) ? null : key;
            }
            set { m_Options.SetStringValue("PurchaseKey", value ?? string.Empty); }
        }

        private static bool GetBool(string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(m_Options.GetStringValue(name), out value) ? value : defaultValue;
        }
    }
}
