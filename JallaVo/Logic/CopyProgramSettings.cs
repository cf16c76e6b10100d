using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace JallaVo.Logic
{
    /// <summary>
    /// A backup of the program's options in a file of its own, written and read like settings.cfg.
    /// </summary>
    public class CopyProgramSettings
    {
        public static string Extension = ".jvbak";

        public CopyProgramSettings(ProgramSettings settings)
        {
            Settings = settings;
        }

        public ProgramSettings Settings { get; private set; }

        public void Save(string path)
        {
            // FileMode.Create overwrites an existing backup at the same path.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(fs, Settings);
            }
        }

        public static CopyProgramSettings Load(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                // The binder decides how the stored type names are resolved while reading. The
                // cast throws if the file's root object is not a ProgramSettings.
                return new CopyProgramSettings((ProgramSettings)new BinaryFormatter() { Binder = new ProgSettingsDeserializationBinder() }.Deserialize(fs));
            }
        }
    }
}
