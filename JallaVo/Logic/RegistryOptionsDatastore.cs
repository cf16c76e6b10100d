/*
 * Each public read or write ends in GetValue or SetValue, which choose the root through Root and
 * do the registry work through Read and Write on the subkey given to the constructor. The
 * overloads without global and allowFallBack use the current-user root with fallback turned on.
 */
using System;
using Microsoft.Win32;

namespace JallaVo.Logic
{
    /// <summary>
    /// Option values in the registry: local values under HKEY_CURRENT_USER, global ones under
    /// HKEY_LOCAL_MACHINE. With allowFallBack a missing value is read from, and a failed write goes
    /// to, the other scope.
    /// </summary>
    internal class RegistryOptionsDatastore : IGeneralOptionsDatastore
    {
        private readonly string m_SubKey;

        public RegistryOptionsDatastore(string subKey)
        {
            m_SubKey = subKey;
        }

        public string GetStringValue(string name)
        {
            return GetStringValue(name, false, true);
        }

        public string GetStringValue(string name, bool global, bool allowFallBack)
        {
            // A value stored with another registry kind, such as a DWORD, comes back as null
            // because of the as cast.
            return GetValue(name, global, allowFallBack) as string;
        }

        public void SetStringValue(string name, string value)
        {
            SetStringValue(name, value, false, true);
        }

        public void SetStringValue(string name, string value, bool global, bool allowFallBack)
        {
            SetValue(name, value, RegistryValueKind.String, global, allowFallBack);
        }

        public string[] GetStringValues(string name)
        {
            return GetValue(name, false, true) as string[];
        }

        public void SetStringValues(string name, string[] values)
        {
            SetValue(name, values, RegistryValueKind.MultiString, false, true);
        }

        private static RegistryKey Root(bool global)
        {
            return global ? Registry.LocalMachine : Registry.CurrentUser;
        }

        private object GetValue(string name, bool global, bool allowFallBack)
        {
            object value = Read(Root(global), name);
            // Example: when GetStringValue("X") finds nothing under the current user, the same
            // name is read under the local machine.
            if (value == null && allowFallBack)
            {
                value = Read(Root(!global), name);
            }
            return value;
        }

        private object Read(RegistryKey root, string name)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(m_SubKey))
                {
                    // A missing subkey, or any exception while reading, gives null, so unreadable
                    // and absent values look alike and both trigger the fallback.
                    return key == null ? null : key.GetValue(name);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void SetValue(string name, object value, RegistryValueKind kind, bool global, bool allowFallBack)
        {
            try
            {
                Write(Root(global), name, value, kind);
            }
            catch (Exception)
            {
                // If the retry at the other root also throws, that exception reaches the caller.
                if (!allowFallBack) throw;
                Write(Root(!global), name, value, kind);
            }
        }

        private void Write(RegistryKey root, string name, object value, RegistryValueKind kind)
        {
            // CreateSubKey creates the subkey when it does not exist yet and opens it for writing.
            using (RegistryKey key = root.CreateSubKey(m_SubKey))
            {
                key.SetValue(name, value, kind);
            }
        }
    }
}
