/*
 * Keeps the temporary-activation list as a binary-serialized byte array in one registry value
 * under a subkey of HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE. The global flag picks which hive is
 * read first when loading and which hive is written when saving. Each access asserts registry
 * permission for the subkey before opening it. A load that fails is logged and counts as finding
 * no data.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using MileNex;
using Microsoft.Win32;

namespace GenericLicense
{
	/// <summary>
	/// If temporary licenses are needed, this handler loads/saves them from/to the registry
	/// </summary>
	[Serializable]
	public class RegTemporaryActivationHandler : TemporaryActivationHandler, System.Runtime.Serialization.ISerializable
	{
		public static string DefRegSubPath = @"Software\Microsoft\ExternProgs";

		private string m_RegSubPath;
		private string m_RegValueName;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="regValueName">
		/// Registry valuename in DefRegSubPath
		/// </param>
		public RegTemporaryActivationHandler(string regValueName, ITempActivationSettings settings) :
			this(RegTemporaryActivationHandler.DefRegSubPath, regValueName, settings)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="regSubPath">
		/// Registry Path to use
		/// </param>
		/// <param name="regValueName">
		/// Registry valuename in regSubPath
		/// </param>
		public RegTemporaryActivationHandler(string regSubPath, string regValueName, ITempActivationSettings settings):
			base(settings)
		{
			m_RegSubPath = regSubPath;
			m_RegValueName = regValueName;
		}

		public RegTemporaryActivationHandler(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base (info, context)
		{ 
		}

		protected override void LoadTemporaryActivations(bool global)
		{
			if (!global)
			{
				// When the user hive yields nothing, the machine hive is tried. When the user hive
				// does yield data, the machine hive is also read if a temporary activation is
				// active and its length is under 40 days (for example 30).
				if (!LoadTemporaryActivations(Registry.CurrentUser))
					LoadTemporaryActivations(Registry.LocalMachine);
				else
					if (TemporaryActivated && TempActivation.Length.TotalDays < 40)
					LoadTemporaryActivations(Registry.LocalMachine);
			}
			else
			{
				if (!LoadTemporaryActivations(Registry.LocalMachine))
					LoadTemporaryActivations(Registry.CurrentUser);
			}
		}

		/// <summary>
		/// Returns true only when the subkey and value exist, the value is non-empty, and
		/// deserialization does not throw.
		/// </summary>
		private bool LoadTemporaryActivations(RegistryKey keyToLoad)
		{
			RegistryKey key = null;
			MemoryStream ms = null;
			bool ret = false;
			try
			{
				// For HKEY_CURRENT_USER and the default subpath, the permission path is
				// HKEY_CURRENT_USER\Software\Microsoft\ExternProgs\0.
				RegistryPermission perm = new RegistryPermission(RegistryPermissionAccess.Read, String.Format("{0}\\{1}\\0", keyToLoad.Name, m_RegSubPath));

				perm.Assert();

					key = keyToLoad.OpenSubKey(m_RegSubPath);
					// A missing subkey returns false. The finally block still runs.
					if (key == null)
						return ret;

					byte[] ta = (byte[])key.GetValue(m_RegValueName);

				ms = new MemoryStream();
				
				if (ta != null)
				{
					ms.Write(ta, 0, ta.Length);
					ms.Position = 0;
				}

				BinaryFormatter bf = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.All, this));
				
				// A missing value leaves the stream empty, so this counts as no data, just like an
				// empty byte array.
				if (ms.Length > 0)
				{
					bf.Deserialize(ms);
					ret = true;
				}
			}
			catch(Exception e)
			{
				ExceptionHandler.LogException(e);
			}
			finally
			{
				if (key != null)
					key.Close();
				if (ms != null)
					ms.Close();
			}

			return ret;
		}

		protected override void SaveTemporaryActivations(bool global)
		{
			MemoryStream ms = null;
			RegistryKey key = null;
			
			try
			{
				RegistryKey baseKey;
				if (global)
					baseKey = Registry.LocalMachine;
				else
					baseKey = Registry.CurrentUser;
				
				RegistryPermission perm = new RegistryPermission(RegistryPermissionAccess.Write, String.Format("{0}\\{1}\\0", baseKey.Name, m_RegSubPath));

				perm.Assert();

					key = baseKey.OpenSubKey(m_RegSubPath, true);

					// Creates the subkey on first save.
					if (key == null)
						key = baseKey.CreateSubKey(m_RegSubPath);
			
				// An empty list writes an empty byte array, which a later load treats as no data.
				if (allTempActivations.Count > 0)
				{
					ms = new MemoryStream();

					BinaryFormatter bf = new BinaryFormatter();
				
					bf.Serialize(ms, this);

					// GetBuffer returns the whole internal buffer, which can be longer than the
					// serialized length.
					byte[] ta = ms.GetBuffer();

					key.SetValue(m_RegValueName, ta);
				}
				else
					key.SetValue(m_RegValueName, new byte[] {});
			}
			catch
			{
				// Save errors go to the caller. The key and stream are still closed.
				throw;
			}
			finally
			{
				if (key != null)
					key.Close();
				if (ms != null)
					ms.Close();
			}
		}
	}
}
