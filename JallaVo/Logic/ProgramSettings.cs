/*
 * Persists the user's settings (main window bounds, culture, scheduler, file-processing, close
 * action and proxy options) as a binary-serialized object in the local user folder, exposed
 * through the static Instance filled when the class's static fields initialize. Save writes a
 * ".new" sibling first and then swaps it into place, keeping the previous file as ".old".
 * LoadSettings looks at which of the three files exist to pick one to read, so it can recover from
 * an interrupted save. Reading goes through a binder that remaps this assembly's types when they
 * no longer resolve, and any load failure yields a default object.
 */
using GenericLicense;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using MileNex;
using MileNex.Logs;
using MileNex.Serialization;
using JallaVo.Logic.Scheduling;
using DorroTia;

namespace JallaVo.Logic {
    [Serializable()]
    public class ProgramSettings : ISerializable, ITempActivationSettings {

        private static string FilePath = Path.Combine(GlobalVariables.LocalUserFolder, "settings.cfg");

        public static ProgramSettings LoadSettings() {
            ProgramSettings res = null;

            try {
                var path = Path.GetDirectoryName(FilePath);
                var fileName = Path.GetFileName(FilePath);
                var settingsPath = FilePath;
                var newPath = Path.Combine(path, fileName + ".new");
                var oldPath = Path.Combine(path, fileName + ".old");

                var existsInitial = File.Exists(settingsPath);
                var existsNewBackup = File.Exists(newPath);
                var existsOldBackup = File.Exists(oldPath);

                // The checks run in order, so the first match wins: with all three files present
                // the first branch reads the main file, and with only ".old" present no branch
                // matches, res stays null and defaults are returned.
                if (existsInitial && existsNewBackup) {
                    //normal, last save successful
                    res = OpenRead(settingsPath, FilePath);
                } else if (existsOldBackup && existsNewBackup) {
                    //last save not successful
                    res = OpenRead(oldPath, FilePath);
                } else if (existsInitial && existsOldBackup) {
                    //normal, last save was successful, or last save failed without no effects
                    res = OpenRead(settingsPath, FilePath);
                } else if (existsInitial) {
                    //normal, no saving attempt before
                    res = OpenRead(settingsPath, FilePath);
                } else if (existsNewBackup && !existsInitial) {
                    //initial not found, recover from backup
                    try {
                        // Copying restores the main file so the next load takes an ordinary
                        // branch; if the copy throws, the catch lets loading go on.
                        File.Copy(newPath, FilePath);
                    } catch (Exception) {
                        //make in memory recovery in case file operation failed
                    }
                    // Reading from the ".new" path rather than the main path means the settings
                    // still load into memory when the copy above failed.
                    res = OpenRead(newPath, FilePath);
                }
            } catch (Exception ex) {
                // Any failure while probing or deserializing is logged and swallowed, so callers
                // get a default object instead of an exception.
                ExceptionHandler.LogException(ex);
            }

            return res ?? new ProgramSettings();
        }

        private static ProgramSettings OpenRead(string fileToOpen, string pathForSettings) {
            ProgramSettings res = null;
            using (var fileAccess = File.OpenRead(fileToOpen)) {
                if (fileAccess != null) {
                    // A zero-length file returns null, which LoadSettings turns into a fresh
                    // default object.
                    if (!fileAccess.Length.Equals(0L)) {
                        // The custom binder lets files that name types from this assembly's old
                        // namespace still load after those types moved.
                        res = (ProgramSettings)new BinaryFormatter() { Binder = new ProgSettingsDeserializationBinder() }.Deserialize(fileAccess);
                    }
                }
            }
            return res;
        }

        private Rectangle m_MainWindowBounds;

        private MileNex.CultureSettings m_CultureSettings;

        private SchedulerCfg m_SchedulerCfg;

        private FileProcessCfg m_ProcessCfg;

        /// <summary>
        /// Flag which indicates whether program is being run for the first time
        /// </summary>
        [NonSerialized]
        public bool NewCreated;

        private ActionOnCloseMain m_ActionOnClose;

        /// <summary>
        /// Only this constructor sets NewCreated; the deserialization constructor leaves it false,
        /// and the field is never written to the file, so a loaded object always reports false.
        /// </summary>
        protected ProgramSettings() {
            NewCreated = true;
        }

        /// <summary>
        /// Field values are restored by the surrogate helper, which pairs with GetObjectData below.
        /// </summary>
        public ProgramSettings(SerializationInfo info, StreamingContext context) {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
        }

        /// <summary>
        /// The getter creates an instance on first read, so it never returns null, even when a
        /// loaded file had no value for it.
        /// </summary>
        public MileNex.CultureSettings CultureSettings {
            get {
                if (m_CultureSettings == null)
                    m_CultureSettings = new MileNex.CultureSettings();
                return m_CultureSettings;
            }
            set {
                m_CultureSettings = value;
            }
        }

        public SchedulerCfg SchedulerCfg {
            get {
                if (m_SchedulerCfg == null)
                    m_SchedulerCfg = new SchedulerCfg();
                return m_SchedulerCfg;
            }
            set {
                m_SchedulerCfg = value;
            }
        }

        public FileProcessCfg ProcessCfg {
            get {
                if (m_ProcessCfg == null)
                    m_ProcessCfg = new FileProcessCfg();
                return m_ProcessCfg;
            }
            set {
                m_ProcessCfg = value;
            }
        }

        public ActionOnCloseMain ActionOnClose {
            get {
                return m_ActionOnClose;
            }
            set {
                m_ActionOnClose = value;
            }
        }

        /// <summary>
        /// Fixed at false; there is no setter and no stored field.
        /// </summary>
        public bool AllowLocalSaveOnGlobalSaveError {
            get {
                return false;
            }
        }

        private bool m_PrefereGlobalActivationKey = false;
        public bool PrefereGlobalActivationKey {
            get {
                return m_PrefereGlobalActivationKey;
            }
            set {
                m_PrefereGlobalActivationKey = value;
            }
        }

        private bool m_UseProxy = false;
        public bool UseProxy {
            get {
                // A stored true still reads as false while no proxy object is cached, so callers
                // never get true without a proxy to use.
                if (CachedHttpProxy == null)
                    return false;
                return m_UseProxy;
            }
            set {
                if (m_UseProxy == value)
                    return;
                m_UseProxy = value;
            }
        }

        private WebProxy m_CachedHttpProxy;
        public WebProxy CachedHttpProxy {
            get {
                return m_CachedHttpProxy;
            }
            set {
                m_CachedHttpProxy = value;
            }
        }

        public Rectangle MainWindowBounds {
            get {
                return m_MainWindowBounds;
            }
            set {
                m_MainWindowBounds = value;
            }
        }

        public void SaveWindowSettingsMainWdw(Form frmMain) {
            // When the window is maximized or minimized, RestoreBounds gives its normal-state
            // rectangle, so the next start opens at a usable size rather than the maximized frame.
            if (frmMain.WindowState == FormWindowState.Normal) {
                MainWindowBounds = frmMain.Bounds;
            } else {
                MainWindowBounds = frmMain.RestoreBounds;
            }
            Save(); //store w/h on closing
        }

        public void ApplySavedWindowSettings2MainWdw(Form frmMain) {
            // On a first run there are no stored bounds, so the form keeps its designer start
            // position.
            if (NewCreated)
                return;
            // An empty rectangle (all zero) is treated as "nothing saved", and the form is left as
            // it is.
            if (!MainWindowBounds.IsEmpty) {
                frmMain.StartPosition = FormStartPosition.Manual;
                frmMain.Bounds = MainWindowBounds;
            }
        }

        public void Save() {
            MainLogFile.Instance.WriteMessage("Saving configuration...");
            try {
                var path = Path.GetDirectoryName(FilePath);
                var fileName = Path.GetFileName(FilePath);
                // The object is serialized to ".new" first, so an exception during serialization
                // leaves the existing settings file untouched; FileMode.Create overwrites a
                // leftover ".new".
                var newPath = Path.Combine(path, fileName + ".new");
                //first write new file
                using (var fileAccess = new FileStream(newPath, FileMode.Create, FileAccess.ReadWrite)) {
                    var binFormater = new BinaryFormatter();
                    //write changes
                    binFormater.Serialize(fileAccess, this);
                }
                var settingsPath = FilePath;
                // File.Replace moves ".new" over the settings file and keeps the previous content
                // as ".old", so after a successful save only the main file and ".old" remain.
                var oldPath = Path.Combine(path, fileName + ".old");
                // The first save has no file to replace yet.
                if (File.Exists(settingsPath))
                    File.Replace(newPath, settingsPath, oldPath);
                else
                    File.Move(newPath, settingsPath);
                MainLogFile.Instance.WriteMessage("Configuration saved");
            } catch (Exception ex) {
                // Save errors are only logged; the caller gets no signal that the settings were
                // not written.
                ExceptionHandler.LogException(ex);
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }

        /// <summary>
        /// Static fields initialize in the order they are written, so FilePath above must stay
        /// before this line. If it came later, LoadSettings would see a null path, throw inside its
        /// try, and silently return defaults.
        /// </summary>
        public static ProgramSettings Instance = ProgramSettings.LoadSettings();
    }

    sealed class ProgSettingsDeserializationBinder : SerializationBinder {
        private string _OldNamespace;
        private string _NewNamespace;
        private string _OldAsmName;
        private string _NewAsmName;

        public ProgSettingsDeserializationBinder() {
            _OldNamespace = "JallaVo.Logic.";
            _NewNamespace = string.Empty;
            _OldAsmName = Assembly.GetExecutingAssembly().FullName;
            _NewAsmName = typeof(BasicFileInfo).Assembly.FullName;
        }

        /// <summary>
        /// Remapping applies only to names under the old namespace that came from this executing
        /// assembly; every other type goes straight to ordinary resolution below.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName) {
            Type typeToDeserialize = null;
            if (typeName.StartsWith(_OldNamespace) && assemblyName == _OldAsmName) {
                try {
                    // The throwing overload is used so that a missing type lands in the catch and
                    // triggers the remapped lookup.
                    typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName), true);
                } catch {
                    // The namespace prefix is replaced by _NewNamespace, and the rewritten name is
                    // looked up in the assembly that holds BasicFileInfo.
                    string v1TypeName = typeName.Replace(_OldNamespace, _NewNamespace);
                    typeToDeserialize = Type.GetType(String.Format("{0}, {1}", v1TypeName, _NewAsmName));
                }
            }

            if (typeToDeserialize == null) {
                // This lookup does not throw and may return null; a null result leaves type
                // resolution to the formatter's default binding.
                typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
            }

            return typeToDeserialize;
        }
    }
}
