using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Management;
using GenericLicense.Properties;
using System.Runtime.CompilerServices;

namespace GenericLicense
{
    /// <summary>
    /// Abstract class for managing software activation
    /// </summary>
    /// <typeparam name="T">The type of keyData of the program</typeparam>
    public abstract class Activation<T> where T : IKeyData
    {
        private TemporaryActivationHandler m_TemporaryActivationHandler;
        private IKeyHandler<T> m_KeyHandler;
        private SerialNumber m_Number;
        private int? m_HardwareID;
        private IKeyData m_KeyData;
        /// <summary>
        /// Gets or sets a value indicating whether the user can go in try (TestVersion is false)
        /// </summary>
        public static bool CanGoInTrial = true;
        /// <summary>
        /// Gets or sets the trial period. Default = 30 days. (TestVersion is false)
        /// </summary>
        public static TimeSpan TrialPeriod = new TimeSpan(30, 0, 0, 0);
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="keyHandler">The activation keyHandler to use to parse and formatting the keys</param>
        /// <param name="tmpActivationHandler">The tmpActivationhandler used to store the recover key as well as the temporary activation</param>
        protected Activation(IKeyHandler<T> keyHandler, TemporaryActivationHandler tmpActivationHandler)
        {
            m_KeyHandler = keyHandler;
            tmpActivationHandler.Initialize();
            // Must be assigned before CheckIfTrialPeriodMustBeSet runs, because that call reads
            // TempActivationHandler and, through IsActivated, the stored activation number.
            m_TemporaryActivationHandler = tmpActivationHandler;
            CheckIfTrialPeriodMustBeSet();
        }
        /// <summary>
        /// Get the computer Hardware ID or 0 if not found
        /// </summary>
        public int HardwareID
        {
            get
            {
                // Resolved once, in this order: the ID cached by the handler, then the largest
                // unique ID (the list is sorted descending), then the BIOS-based ID.
                // IsValidKeyData may also set m_HardwareID to the ID a key was matched against.
                if (!m_HardwareID.HasValue)
                {
                    if (TempActivationHandler.CachedHardwareId.HasValue)
                        m_HardwareID = TempActivationHandler.CachedHardwareId.Value;

                    if (!m_HardwareID.HasValue)
                    {
                        List<int> hardIDs = GetUniqueHardwareIDsMethod();
                        if (hardIDs.Count == 0)
                            m_HardwareID = GetSemiUniqueHardwareID();
                        else
                            m_HardwareID = hardIDs[0];
                    }
                }
                return m_HardwareID.Value;
            }
        }

        /// <summary>
        /// Returns the name of the activation
        /// </summary>
        public string ActivationName
        {
            get
            {
                return TempActivationHandler.ActivationName;
            }
        }
        /// <summary>
        /// Gets the version of the activation or 0 if not active yet
        /// </summary>
        public short Version
        {
            get
            {
                short ver = GetKeyData().Version;
                // Negative versions are reported as 0, so they count as not activated.
                return ver < 0 ? (short)0 : ver;
            }
        }
        /// <summary>
        /// Gets the options of the activation.
        /// </summary>
        public short Options
        {
            get
            {
                return GetKeyData().Options;
            }
        }
        /// <summary>
        /// Returns true if the activation has been completed
        /// </summary>
        public bool IsActivated
        {
            get
            {
                return Version != 0;
            }
        }
        /// <summary>
        /// Returns true if the activation is present and the perdio is not passed (even InTrial is true)
        /// </summary>
        public bool IsActivationActive
        {
            get
            {
                // A trial or temporary activation is active only while ticks remain. A permanent
                // one is active whenever a non-zero version is stored.
                if (IsInTrialOrTempActivated)
                    return RemainingTimeInTicks > 0;
                else
                    return IsActivated;
            }
        }
        /// <summary>
        /// Get the number of the activation. The number is empty if no activation has been done yet, or activation was 
        /// from tempory activation path
        /// </summary>
        public SerialNumber Number
        {
            get
            {
                // Called for its side effect. GetKeyData fills m_Number, and clears it when the
                // stored key is invalid.
                GetKeyData();
                return m_Number;
            }
        }
        /// <summary>
        /// Returns true if the version is activared with temporary activation option, or if the activation has never been done
        /// </summary>
        public bool IsInTrialOrTempActivated
        {
            get
            {
                return IsTemporaryActivated || InTrial;
            }
        }
        /// <summary>
        /// Returns true if the version is activared with temporary activation option
        /// </summary>
        public bool IsTemporaryActivated
        {
            get
            {
                return IsActivated && HasOptions((short)OptionNames.Temporary);
            }
        }
        /// <summary>
        /// Returns true if the activation has never been done and a trial period is set
        /// </summary>
        public bool InTrial
        {
            get
            {
                // Version 0 with a stored temporary period means the trial started by
                // CheckIfTrialPeriodMustBeSet or by SetActivationNumber with an empty number.
                return Version == 0 && TempActivationHandler.TemporaryActivated;
            }
        }
        public long RemainingTimeInTicks
        {
            get
            {
                if(TempActivationHandler.TemporaryActivated)
                    return TempActivationHandler.TempActivation.RemainingTicks;
                return 0;
            }
        }
        /// <summary>
        /// Gets the TemporaryActivationHandler given in constructor
        /// </summary>
        public TemporaryActivationHandler TempActivationHandler
        {
            get
            {
                return m_TemporaryActivationHandler;
            }
        }
        /// <summary>
        /// Returns true if the options are available
        /// </summary>
        /// <param name="options">The options to test</param>
        /// <returns>true if the options are available</returns>
        public bool HasOptions(short options)
        {
            // Every requested bit must be set. With Options 0x0005, HasOptions(0x0004) is true and
            // HasOptions(0x0006) is false. Passing 0 is always true.
            return (Options & options) == options;
        }
        /// <summary>
        /// Override this method to assume the given instance can be a pirated version. Default is always false
        /// </summary>
        /// <param name="kd">The key data to check</param>
        /// <returns>true if the keyData is pirat</returns>
        protected virtual bool IsPiratedVersion(IKeyData kd)
        {
            return false;
        }
        private IKeyData GetKeyData()
        {
            // The key data is cached. DeleteActivation resets it to null so that the next read
            // parses again.
            if (m_KeyData != null) return m_KeyData;

            m_Number = TempActivationHandler.ActivationNumber;
            // Parse failures are only logged. The stored number is then treated as if there were
            // no activation.
            try
            {

                if (!m_Number.Empty)
                    SetKeyData((IKeyData)m_KeyHandler.CreateParser().Parse(m_Number));
            }
            catch (Exception ex)
            {
                MileNex.ExceptionHandler.LogException(ex);
            }
            // Invalid or missing data falls back to a default-constructed T, so T needs a public
            // parameterless constructor. Clearing m_Number makes Number report empty.
            if (m_KeyData == null || !IsValidKeyData(m_KeyData, ActivationName))
            {
                m_Number = SerialNumber.Null;
                SetKeyData((IKeyData)typeof(T).GetConstructor(Type.EmptyTypes).Invoke(null));
            }
            return m_KeyData;
        }
        private void SetKeyData(IKeyData keyData)
        {
            m_KeyData = keyData;
        }
        private bool IsValidKeyData(IKeyData keyData, string activationName)
        {
            bool ok = false;
            if (keyData == null)
                return ok;

            IKeyParser parser = m_KeyHandler.CreateParser();
            IKeyGenerator generator = m_KeyHandler.CreateGenerator();
            generator.KeyData.CopyFrom(keyData);
            generator.KeyData.ActivationName = activationName;

            // Candidate IDs in order: BIOS-based, each unique ID, then the cached one. A key is
            // valid when, for one of these IDs, regenerating a serial and parsing it back yields
            // bytes equal to keyData's.
            List<int> allIDs = new List<int>() { GetSemiUniqueHardwareID() };
            allIDs.AddRange(GetUniqueHardwareIDsMethod());
            if (TempActivationHandler.CachedHardwareId.HasValue)
                allIDs.Add(TempActivationHandler.CachedHardwareId.Value);

            int nIndex = 0;
            for (; nIndex < allIDs.Count && !ok; nIndex++)
            {
                generator.KeyData.HardwareID = allIDs[nIndex];
                IKeyData kd = parser.Parse(generator.Generate().SerialNumber);
                ok = keyData.Equals(kd) && !IsPiratedVersion(keyData);
            }
            // The loop increments once more after the matching pass, so step back. A match at
            // index 2 exits with nIndex 3, giving 2. A match on index 0 (the BIOS ID) leaves
            // m_HardwareID unchanged.
            nIndex--;
            if (ok && nIndex > 0)
                m_HardwareID = allIDs[nIndex];

            return ok;
        }
        /// <summary>
        /// Delete all the saved informations related to current activation, it's like if the program is not activated
        /// </summary>
        public void DeleteActivation()
        {
            // Stored info is cleared and the cache dropped before CheckIfTrialPeriodMustBeSet, so
            // it sees no activation and may start a trial again.
            TempActivationHandler.DeleteActiveActivationInfo();
            TempActivationHandler.DeleteAllActivationsInfo();
            SetKeyData(null);
            CheckIfTrialPeriodMustBeSet();
            OnActivatedVersionChanged();
        }

        /// <summary>
        /// Occurs when the version changes (new activation, temporary period expired)
        /// </summary>
        public event EventHandler ActivatedVersionChanged;
        /// <summary>
        /// Set a number for activation. 
        /// If the number is empty and trial is allowed, sets the trial period and returns true.
        /// Then attempts to read activation number and Make key data with it, and test if key data is valid. If ok, return true 
        /// else returns false
        /// </summary>
        public bool SetActivationNumber(SerialNumber number, string activationName)
        {
            bool ok = false;
            try
            {
                // An empty number starts a trial period without any parsing, as long as no version
                // is active.
                if(number.Empty && CanGoInTrial && !IsActivated)
                {
                    TempActivationHandler.SetActivationPeriod(DateTime.Now, TrialPeriod, number, activationName, null, false);
                    return true;
                }
                IKeyData kd = (IKeyData)m_KeyHandler.CreateParser().Parse(number);
                if (IsValidKeyData(kd, activationName))
                {
                    // ok records whether the Visit option is set. It is passed to the handler and
                    // does not affect the return value.
                    ok = (kd.Options & (short)OptionNames.Visit) == (short)OptionNames.Visit;
                    if ((kd.Options & (short)OptionNames.Temporary) == (short)OptionNames.Temporary)
                    {
                        // The period is counted in months: whole years are 365 days, and remaining
                        // months are 30.4 days each, truncated. A value of 14 gives 365 + (int)(2
                        // * 30.4) = 425 days, and 6 gives 182.
                        int numDays = (kd.TempActivationPeriod / 12) * 365 + (int)((kd.TempActivationPeriod % 12) * 30.4f);
                        TimeSpan period = new TimeSpan(numDays, 0, 0, 0);
                        TempActivationHandler.SetActivationPeriod(DateTime.Now, period, number, activationName, HardwareID, ok);
                    }
                    else
                        TempActivationHandler.SetActivationForInfinitePeriod(number, activationName, HardwareID, ok);

                    // The cache is updated directly, so the getters reflect the new key without
                    // re-reading storage.
                    m_Number = number;
                    SetKeyData(kd);
                    OnActivatedVersionChanged();
                    return true;
                }
            }
            catch (System.UnauthorizedAccessException e)
            {
                // Access and security failures get a dedicated message. Any other failure,
                // including parse errors, is wrapped with its message.
                throw new Exception(Resources.ErrSetActivation_SecurityReason, e);
            }
            catch (System.Security.SecurityException e)
            {
                throw new Exception(Resources.ErrSetActivation_SecurityReason, e);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrSetActivation_General, ex.Message), ex);
            }
            // Reached only when the parsed key did not validate for any candidate hardware ID.
            return false;
        }
        /// <summary>
        /// Raises the event <see cref="ActivatedVersionChanged"/>
        /// </summary>
        protected virtual void OnActivatedVersionChanged()
        {
            try
            {
                // Exceptions from handlers are logged and not propagated, so SetActivationNumber
                // and DeleteActivation do not fail because of a subscriber.
                if (ActivatedVersionChanged != null) ActivatedVersionChanged(this, EventArgs.Empty);
            }
            catch (Exception ex) { MileNex.ExceptionHandler.LogException(ex); }
        }
        private void CheckIfTrialPeriodMustBeSet()
        {
            // Called only when trial is allowed, no version is active and no temporary period is
            // stored.
            if (CanGoInTrial && !IsActivated && !TempActivationHandler.TemporaryActivated)
            {


                TempActivationHandler.TrySetActivationPeriod(DateTime.Now,
                    TrialPeriod, SerialNumber.Null,
                    ActivationName, null, false);
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetSemiUniqueHardwareID()
        {
            object oBiosVersion;
            using (RegistryKey regSystemPath = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\system"))
            {
                oBiosVersion = regSystemPath == null ? null : regSystemPath.GetValue("SystemBiosVersion");
            }
            // A missing registry key or value yields ID 0.
            if (oBiosVersion == null) return 0;

            // The value may be a multi-string (string[]) or a single value. The parts are joined
            // without a separator.
            string[] aBiosVersion = oBiosVersion as string[];
            if (aBiosVersion != null && aBiosVersion.Length > 0)
                return Math.Abs(string.Join("", aBiosVersion).GetHashCode() % 1000000);
            else
                return Math.Abs(oBiosVersion.ToString().GetHashCode() % 1000000);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<int> GetUniqueHardwareIDsMethod()
        {
            List<int> HardIDs = new List<int>();
            NetworkInterface[] Interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface item in Interfaces)
            {
                // Addresses shorter than 6 bytes, such as an empty one, return -1 and are skipped.
                int nUniqueID1 = MacAddressToUniqueID(item.GetPhysicalAddress().GetAddressBytes());
                if (nUniqueID1 != -1)
                    HardIDs.Add(nUniqueID1);
            }

            // WMI is queried only when no network interfaces are reported at all.
            if (Interfaces.Length == 0)
            {
                ManagementObjectSearcher searcher = null;
                ManagementObjectCollection searchResults = null;
                try
                {


                    searcher = new ManagementObjectSearcher("SELECT AdapterTypeId,Description,MACAddress FROM Win32_NetworkAdapter");

                    searchResults = searcher.Get();

                    foreach (ManagementObject info in searchResults)
                    {
                        bool adapterCompliesToCriteria = false;

                        UInt16 adapterType = Convert.ToUInt16(info["AdapterTypeID"]);
                        string description = info["Description"].ToString();

                        switch (adapterType)
                        {
                            case 0:
                                adapterCompliesToCriteria = true; //Ethernet
                                break;
                            case 9:
                                adapterCompliesToCriteria = true; //Wireless
                                break;
                            case 13:
                                adapterCompliesToCriteria = true; //Virtual
                                break;
                        }
                        if (adapterCompliesToCriteria)
                        {
                            if (info["MACAddress"] != null)
                            {
                                int nUniqueID2 = MacAddressToUniqueID(HexEncoding.GetBytes(info["MACAddress"].ToString()));
                                if (nUniqueID2 != -1) HardIDs.Add(nUniqueID2);
                            }
                        }

                    }
                }
                finally
                {
                    if (searchResults != null) searchResults.Dispose();
                    if (searcher != null) searcher.Dispose();
                }
            }
            // Never returns an empty list. The BIOS-based ID is the last fallback.
            if (HardIDs.Count == 0)
                HardIDs.Add(GetSemiUniqueHardwareID());

            // Sorted descending, so HardwareID takes the largest ID.
            HardIDs.Sort(delegate (int x, int y) { return y.CompareTo(x); });
            return HardIDs;
        }
        /// <summary>
        /// For 00-11-22-33-44-55: (0x33 &amp; 0x0E) * 0x10000 = 131072, plus 0x44 * 0x100 = 17408,
        /// plus 0x55 = 85, plus the byte sum 255, giving 148820. A 6-byte address can produce at
        /// most 984569, which is never negative, so it never clashes with -1.
        /// </summary>
        private static int MacAddressToUniqueID(byte[] bytes)
        {
            if (bytes.Length >= 6)
            {
                int nSum = 0;
                foreach (byte j in bytes)
                    nSum += j;
                int nResult = 0 + (((bytes[3] & 0x0E)) * 0x10000) + (bytes[4] * 0x100) + bytes[5] + nSum;
                return nResult;
            }
            return -1;
        }
    }
}
