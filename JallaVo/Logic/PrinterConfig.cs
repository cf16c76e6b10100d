/*
 * Holds a chosen printer and which page settings (paper source, paper size, orientation, copies,
 * raw DEVMODE bytes) should override that printer's defaults, and raises a change notification for
 * each property. Each UseSpecific flag marks a setting as user-chosen. When a flag or the printer
 * changes, the printer's default page settings are read again and copied into every setting not
 * marked specific. ApplySettings writes the chosen overrides into the printer's DEVMODE and
 * returns a clone loaded with the printer's defaults. BeginUpdate and EndUpdate hold back that
 * rereading until the outermost EndUpdate.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.Serialization;
using MileNex.Interop;
using MileNex.Serialization;
using MileNex.Utils;

namespace JallaVo.Logic
{
    [Serializable]
    public class PrinterConfig : INotifyPropertyChanged, ISerializable, ICloneable
    {
        /// <summary>
        /// While false, the PrinterName setter only stores the name and CheckSettings does nothing;
        /// both constructors set it to true before any printer lookup.
        /// </summary>
        private bool m_Loaded;
        private bool m_UseSpecificPaperSource;
        private bool m_UseSpecificPaperSize;
        private bool m_UseSpecificCopies;
        private bool m_UseSpecificOrientation;

        private string m_PrinterName;
        private PrintPaperSource m_PaperSource;
        private PrintPaperSize m_PaperSize;
        private Orientation m_Orientation;
        private short m_Copies;
        /// <summary>
        /// Raw DEVMODE bytes; non-null and non-empty means they are used as the base in
        /// ApplySettings.
        /// </summary>
        private byte[] m_UserDevMode;

        public PrinterConfig()
        {
            // Must come before SetToDefaultPrinter so the PrinterName setter loads that printer's
            // default settings.
            m_Loaded = true;
            SetToDefaultPrinter();
        }

        public PrinterConfig(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context);
            m_Loaded = true;
            // If the saved printer no longer exists, fall back to the default printer; otherwise
            // refresh every setting not marked specific from the saved printer.
            if (!DoesPrinterExist(PrinterName))
            {
                SetToDefaultPrinter();
            }
            else
            {
                CheckSettings();
            }
        }


        public string PrinterName
        {
            get { return m_PrinterName; }
            set
            {
                // An equal name or a printer that is not found is ignored without error, so the
                // previous name stays in place.
                if (value == PrinterName) return;
                if (!DoesPrinterExist(value)) return;
                if (m_Loaded)
                {
                    // If this has a valid printer driver, 
                    //  then get its default settings so it can be used
                    //  as a baseline when determining what is different from the default
                    UserDevMode = null;
                    // Runs before m_PrinterName is assigned and with overwriteSpecific false, so
                    // specific paper size and source are matched against the new printer's lists
                    // rather than reset.
                    GetSettingsFor(value, false);
                    m_PrinterName = value;
                    OnPropertyChanged("PrinterName");
                }
                else
                {
                    // This is a driver specific value that may need changed later
                    m_PrinterName = value;
                }
            }
        }


        public bool UseSpecificPaperSource
        {
            get { return m_UseSpecificPaperSource; }
            set
            {
                if (UseSpecificPaperSource == value) return;
                m_UseSpecificPaperSource = value;
                // Turning a flag off reloads that setting from the printer's defaults; turning it
                // on keeps the current value.
                CheckSettings();
                OnPropertyChanged("UseSpecificPaperSource");
            }
        }

        public PrintPaperSource PaperSource
        {
            get { return m_PaperSource; }
            set
            {
                if (PaperSource == value) return;
                m_PaperSource = value;
                OnPropertyChanged("PaperSource");
            }
        }

        public bool UseSpecificPaperSize
        {
            get { return m_UseSpecificPaperSize; }
            set
            {
                if (UseSpecificPaperSize == value) return;
                m_UseSpecificPaperSize = value;
                CheckSettings();
                OnPropertyChanged("UseSpecificPaperSize");
            }
        }

        public PrintPaperSize PaperSize
        {
            get { return m_PaperSize ?? PrintPaperSize.A4; }
            set
            {
                if (Object.Equals(m_PaperSize, value)) return;
                // Null or empty sizes are dropped, keeping the previous size.
                if (value == null || value.IsEmpty()) return;
                m_PaperSize = value;
                OnPropertyChanged("PaperSize");
            }
        }

        public bool UseSpecificOrientation
        {
            get { return m_UseSpecificOrientation; }
            set
            {
                if (UseSpecificOrientation == value) return;
                m_UseSpecificOrientation = value;
                CheckSettings();
                OnPropertyChanged("UseSpecificOrientation");
            }
        }

        public Orientation Orientation
        {
            get { return m_Orientation; }
            set
            {
                if (m_Orientation == value) return;
                m_Orientation = value;
                OnPropertyChanged("Orientation");
            }
        }

        public bool UseSpecificCopies
        {
            get { return m_UseSpecificCopies; }
            set
            {
                if (UseSpecificCopies == value) return;
                m_UseSpecificCopies = value;
                CheckSettings();
                OnPropertyChanged("UseSpecificCopies");
            }
        }

        public short Copies
        {
            // Reads as at least 1, so a stored 0 or -3 is reported as 1.
            get { return Math.Max(m_Copies, (short)1); }
            set
            {
                if (m_Copies == value) return;
                m_Copies = value;
                OnPropertyChanged("Copies");
            }
        }

        /// <summary>
        /// Its change notification is raised from the UserDevMode setter, which compares the before
        /// and after states.
        /// </summary>
        public bool UseSpecificUserDevMode => UserDevMode != null && UserDevMode.Length > 0;

        public byte[] UserDevMode
        {
            get { return m_UserDevMode; }
            set
            {
                // Compares content, so assigning a new array with the same bytes raises no event.
                if (MileNex.Utils.Array.CompareContent(m_UserDevMode, value)) return;
                var prev = UseSpecificUserDevMode;
                m_UserDevMode = value;
                OnPropertyChanged("UserDevMode");
                if (UseSpecificUserDevMode != prev) OnPropertyChanged("UseSpecificUserDevMode");
            }
        }

        public bool HasSpecificSettings()
        {
            // Uses reflection over every public property whose name starts with UseSpecific,
            // including UseSpecificUserDevMode; one true value is enough. The cast assumes every
            // such property is bool.
            return
                GetType()
                    .GetProperties()
                    .Any(pInfo => pInfo.Name.StartsWith("UseSpecific") && (bool)pInfo.GetValue(this, null));
        }


        public PrinterConfig ApplySettings()
        {
            // With no overrides, returns this instance and writes nothing to the driver.
            if (!HasSpecificSettings()) return this;
            var clone = (PrinterConfig)this.Clone();
            // The clone takes the printer's defaults as read before the DEVMODE write below.
            // Because overwriteSpecific is true, its user-chosen values are replaced as well.
            clone.ExtractSettings(PrinterSettingsEx.TryGetDefaultPageSettings(PrinterName), true);
            if (!string.IsNullOrEmpty(PrinterName))
            {
                // Starts from the stored DEVMODE or a fresh one from the driver. Only flagged
                // fields are overwritten, but the copy count is always written, and it is at least
                // 1.
                var devModeBytes = UseSpecificUserDevMode
                    ? UserDevMode
                    : PrinterSettingsEx.CreateDevModeForPrinter(PrinterName);
                var devMode = User32.DEVMODE.CreateFromByteArray(devModeBytes);
                if (UseSpecificPaperSize) devMode.dmPaperSize = (short)PaperSize.Kind;
                if (UseSpecificOrientation) devMode.dmOrientation = (short)Orientation;
                if (UseSpecificPaperSource) devMode.dmDefaultSource = (short)PaperSource.Kind;
                devMode.dmCopies = Copies;
                devModeBytes = devMode.ConvertToByteArray();
                PrinterSettingsEx.SetDevMode(PrinterName, devModeBytes);
            }
            return clone;
        }

        public void SetToDefaultPrinter()
        {
            try
            {
                // Errors are swallowed; if no name was set, the loop below tries installed
                // printers in order until one is accepted.
                PrinterName = PrinterSettingsEx.GetDefaultPrinter();
            }
            catch { }

            var printers = PrinterSettingsEx.InstalledPrinters();
            // Because the setter ignores printers that are not found, the loop keeps going until a
            // name sticks or the list runs out.
            for (var i = 0; i < printers.Count && string.IsNullOrEmpty(PrinterName); i++)
            {
                try
                {
                    PrinterName = printers[i];
                }
                catch { }
            }
        }

        #region Private Helpers

        protected bool DoesPrinterExist(string printerName)
        {
            return PrinterSettingsEx.DoesPrinterExist(printerName);
        }

        private void CheckSettings()
        {
            // Skipped during construction before loading and inside a BeginUpdate/EndUpdate batch.
            if (!m_Loaded || IsUpdating) return;
            GetSettingsFor(PrinterName, false);
        }

        private void GetSettingsFor(string printerName, bool overwriteSpecific)
        {
            ExtractSettings(PrinterSettingsEx.TryGetDefaultPageSettings(printerName), overwriteSpecific);
        }

        private void ExtractSettings(PageSettings ps, bool overwriteSpecific)
        {
            if (ps == null) return;

            // A setting that is not specific, or any setting when overwriting, takes the driver
            // default. Otherwise an equivalent entry is looked up in the printer's list, falling
            // back to the default. For example, a specific A4 size kept across a printer switch is
            // mapped to that printer's own A4 entry.
            if (PaperSize == null || !UseSpecificPaperSize || overwriteSpecific)
            {
                PaperSize = new PrintPaperSize(ps.PaperSize);
            }
            else
            {
                PaperSize = PaperSize.FindSamePrintPaperSize(ps.PrinterSettings.PaperSizes) ??
                             new PrintPaperSize(ps.PaperSize);
            }

            if (PaperSource == null || !UseSpecificPaperSource || overwriteSpecific)
            {
                PaperSource = new PrintPaperSource(ps.PaperSource);
            }
            else
            {
                PaperSource = PaperSource.FindSamePrintPaperSource(ps.PrinterSettings.PaperSources) ??
                              new PrintPaperSource(ps.PaperSource);
            }

            // Orientation and copies have no matching step; specific values are kept unchanged.
            if (!UseSpecificOrientation || overwriteSpecific)
            {
                Orientation = ps.Landscape ? Orientation.Landscape : Orientation.Portrait;
            }

            if (!UseSpecificCopies || overwriteSpecific)
            {
                Copies = ps.PrinterSettings.Copies;
            }

            // The DEVMODE is regenerated only when overwriting and one is already present.
            if (UseSpecificUserDevMode && overwriteSpecific)
            {
                UserDevMode = PrinterSettingsEx.CreateDevModeForPrinter(ps.PrinterSettings.PrinterName);
            }
        }


        #endregion

        #region Updating

        protected bool IsUpdating => m_Updating > 0;

        /// <summary>
        /// Disables the use of the "default"
        /// User must call EndUpdate to re-enable it
        /// </summary>
        public void BeginUpdate()
        {
            // Nested calls need one EndUpdate each: Begin, Begin, End leaves 1 and no check; the
            // next End reaches 0 and runs CheckSettings.
            m_Updating++;
        }

        /// <summary>
        /// Enables the access to the "default"
        /// </summary>
        public void EndUpdate()
        {
            EndUpdate(true);
        }

        private void EndUpdate(bool checkSettings)
        {
            m_Updating--;
            if (m_Updating <= 0)
            {
                // Clamped so extra EndUpdate calls cannot drive the counter negative and block
                // later checks.
                m_Updating = 0;
                if (checkSettings)
                {
                    CheckSettings();
                }
            }
        }
        private int m_Updating;
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Serialization

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Serialization is property-based and mirrors the SetObjectData call in the
            // deserialization constructor.
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }
        #endregion

        /// <summary>
        /// Will do a deep copy of this object and return that copy.
        /// </summary>
        public object Clone()
        {
            // ApplySettings relies on this so that loading defaults into the copy leaves this
            // instance's values unchanged.
            return SerializationHelpers.DeepCopyObject(this);
        }
    }
}
