/*
 * Reads and writes an INI file through the Windows kernel32 private-profile functions, using the
 * path given at construction. GetString and WriteString handle single values. GetSection reads a
 * whole section as null-separated key=value lines and builds a case-insensitive dictionary. A key
 * that appears more than once is logged, and only its first value is kept.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace MileNex.Utils
{
    public class IniFileReader
    {
        [DllImport("kernel32.dll")]
        private static extern long GetPrivateProfileString(string applicationName, string key, string defaultName, StringBuilder returnedString, int size, string FileName);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

		[DllImport("kernel32.dll")]
		private static extern int WritePrivateProfileString(string applicationName, string key, string valueToWrite, string FileName);

		[DllImport("kernel32.dll")]
		private static extern int FlushPrivateProfileString(string applicationName, string key, int stringValue, string FileName);

		private string _IniFile = string.Empty;

		public IniFileReader(string fileName)
        {
            _IniFile = fileName;
        }

        public string FileName
        {
            get { return _IniFile; }
        }

        public string GetString(string section, string key)
        {
            // A value longer than 254 characters is cut off, because the 255-character buffer also
            // holds the terminating null. A missing key yields an empty string.
            StringBuilder strBuff = new StringBuilder(255);
            GetPrivateProfileString(section, key, string.Empty, strBuff, 255, _IniFile);

            return strBuff.ToString();
        }

		public void WriteString(string section, string key, string value)
		{
			WritePrivateProfileString(section, key, value, _IniFile);
		}

		public string GetRawSectionValue(string section, Encoding enc)
		{
			uint MAX_BUFFER = 32767;

			byte[] buff = new byte[MAX_BUFFER];
			uint bytesReturned = (uint)GetPrivateProfileSection(section, buff, (int)MAX_BUFFER, _IniFile);
			// GetPrivateProfileSection returns the buffer size minus 2 when the section does not
			// fit, so an oversized section is treated like an empty or missing one.
			if (bytesReturned == (MAX_BUFFER - 2) || bytesReturned == 0)
				return string.Empty;

			//convert to string code
			string strTmp = enc.GetString(buff);
			// Decoding the whole buffer leaves the unused zero bytes as trailing null characters.
			// Trimming removes them and leaves the pairs separated by single nulls.
			return strTmp.Trim(new char[] { '\0' });
		}

		public Dictionary<string, string> GetSectionEx(string section)
		{
			return GetSection(section);
		}

		public Dictionary<string, string> GetSection(string section)
		{
			string strRaw = GetRawSectionValue(section, Encoding.Default);

			string[] lines = strRaw.Split(new char[] {'\0'});

			Dictionary<string, string> res = new Dictionary<string,string>(System.StringComparer.CurrentCultureIgnoreCase);
			foreach (string tmp in lines)
			{
				// Splitting only at the first '=' keeps any later '=' in the value. Lines without
				// '=' are skipped.
				string[] keyval = tmp.Split(new char[] { '=' }, 2);
				if (keyval.Length == 2)
				{
					// The comparer ignores case, so 'Key' and 'KEY' count as duplicates, and the
					// first value read stays in the dictionary.
					if (res.ContainsKey(keyval[0]))
						ExceptionHandler.LogException(new System.Exception(string.Format("Inifile '{0}' constains in section '{1}' multiple entries with same name: '{2}'", FileName, section, keyval[0])));
					else
						res.Add(keyval[0], keyval[1]);
				}
			}
			return res;
		}
	}
}
