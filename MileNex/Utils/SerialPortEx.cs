namespace MileNex.Utils
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using MileNex.Logs;

    /// <summary>
    /// Contains tools to detect ports info
    /// </summary>
    public class SerialPortEx
    {
        static readonly string RegEnumPath = "SYSTEM\\CurrentControlSet\\Enum";
        public static Dictionary<string, string> GetConnectedDevices()
        {
            // Keys ignore case, so "COM3" and "com3" share one entry.
            var retVal = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            try
            {
                var portnames = SerialPort.GetPortNames();
                if (portnames != null && portnames.Any())
                {
                    try
                    {
                        // Distinct is case-sensitive here; case variants merge in the dictionary
                        // instead.
                        portnames = portnames.Distinct().ToArray();
                    }
                    catch (Exception ex)
                    {
                        MainLogFile.Instance.WriteMessage("Dbg: PortNames");
                        ex.LogException();
                    }
                }

                // Every port from SerialPort starts with an empty device name.
                if (portnames != null) foreach (var name in portnames) retVal.AddOrSet(name, string.Empty);

                var perm = new System.Security.Permissions.RegistryPermission(
                   System.Security.Permissions.RegistryPermissionAccess.Read,
                   $"{Microsoft.Win32.Registry.LocalMachine.Name}\\{@"HARDWARE\DEVICEMAP\SERIALCOMM"}\\0");

                if (perm != null && Microsoft.Win32.Registry.LocalMachine != null)
                {
                    // Demand sits outside the inner try, so a refusal reaches the outer
                    // SecurityException handler and skips the registry scan.
                    perm.Demand();
                    Microsoft.Win32.RegistryKey registryKey = null;
                    try
                    {
                        registryKey =
                           Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
                        if (registryKey != null)
                        {
                            // Each value name is a device, and its data is the port name.
                            var names = registryKey.GetValueNames();
                            foreach (var name in names)
                            {
                                var value = $"{registryKey.GetValue(name, string.Empty)}";
                                if (!string.IsNullOrWhiteSpace(value) && value.IndexOf("COM", StringComparison.CurrentCultureIgnoreCase) >= 0)
                                {
                                    // A port mapped from several devices lists them joined by ';',
                                    // such as "A;B".
                                    if (retVal.ContainsKey(value))
                                    {
                                        //Retrieves if device is shared on multiple
                                        retVal[value] = string.IsNullOrWhiteSpace(retVal[value]) ? name : $"{retVal[value]};{name}";
                                    }
                                    else
                                    {
                                        // Ports found only in the registry are added too.
                                        retVal.Add(value, name);
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        MainLogFile.Instance.WriteMessage("Dbg: security 1");
                        ex.LogException();
                    }
                    catch (Exception ex)
                    {
                        MainLogFile.Instance.WriteMessage("Dbg: registry");
                        ex.LogException();
                    }
                    finally
                    {
                        if (registryKey != null) registryKey.Close();
                    }
                }
            }
            catch (System.Security.SecurityException ex)
            {
                MainLogFile.Instance.WriteMessage("Dbg: security 2");
                ex.LogException();
            }
            catch (Exception ex)
            {
                MainLogFile.Instance.WriteMessage("Dbg: Devices");
                ex.LogException();
            }

            // Exceptions are logged, not thrown, so the result may be partial or empty.
            return retVal;
        }

        /// <summary>
        /// Build the mapping of port names to friendly name
        /// </summary>
        /// <param name="portsToMap">An array of com port names to look up.  If the system has more port names than the user wants, we can save time by specifying only the ones we need to look up.</param>
        /// <returns>Hashtable that has port name as the Key and friendly name as the value</returns>
        public static Dictionary<string, string> BuildPortNameHash(string[] portsToMap)
        {
            // Keys here are case-sensitive, unlike GetConnectedDevices.
            Dictionary<string, string> retValue = new Dictionary<string, string>();
            MineRegistryForPortName(RegEnumPath, retValue, portsToMap);
            return retValue;
        }

        /// <summary>
        /// Recursively navigates through the registry looking for the friendly name and portname of any COM or LPT ports
        /// </summary>
        /// <param name="startKeyPath">Registry Path under which to start looking, if this path doesn't have a 'Device Parameters' key, we look at the child keys to find it.</param>
        /// <param name="targetMap">Map to add port name and friendly name to.</param>
        /// <param name="portsToMap">An array of com port names to look up.  If the system has more port names than the user wants, we can save time by specifying only the ones we need to look up.</param>

        private static void MineRegistryForPortName(string startKeyPath, Dictionary<string, string> targetMap, string[] portsToMap)
        {
            // Stops once as many entries as requested exist. portsToMap must not be null, and an
            // empty array returns at once.
            if (targetMap.Count >= portsToMap.Length) return;

            // We need to use the [Local_Machine] Microsoft.Win32.RegistryKey to get to the serial ports.
            using (Microsoft.Win32.RegistryKey currentKey = Microsoft.Win32.Registry.LocalMachine)
            {
                try
                {
                    // A missing key yields null, so GetSubKeyNames throws and the catch skips that
                    // subtree.
                    using (Microsoft.Win32.RegistryKey portKey = currentKey.OpenSubKey(startKeyPath))
                    {
                        string[] subKeys = portKey.GetSubKeyNames();

                        // A "Device Parameters" child marks a device instance. The root is
                        // excluded, so the search always descends at least one level.
                        if (subKeys.Contains("Device Parameters") && startKeyPath != RegEnumPath)
                        {
                            var portName = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\" + startKeyPath + "\\Device Parameters", "PortName", null);

                            //Not serial port. 
                            if (portName == null || !portsToMap.Contains(portName.ToString())) return;

                            // A missing FriendlyName makes ToString throw, and that device is
                            // skipped.
                            var friendlyName = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\" + startKeyPath, "FriendlyName", null);

                            // The indexer overwrites, so a repeated port neither adds to Count nor
                            // breaks the early exit.
                            targetMap[portName.ToString()] = friendlyName.ToString();
                        }
                        else
                        {
                            // Depth first, with each child path built from the full parent path.
                            foreach (string subKey in subKeys) MineRegistryForPortName(startKeyPath + "\\" + subKey, targetMap, portsToMap);
                        }
                    }
                }
                catch (Exception)
                {
                    //May get a UnauthorizedException
                    System.Console.WriteLine("Error accessing key '{0}'.. Skipping..", startKeyPath);
                }
            }
        }
    }
}
