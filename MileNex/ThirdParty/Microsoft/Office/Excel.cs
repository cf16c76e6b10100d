/*
 * Detects once, on first use of the type, whether Excel can be started on this machine, and uses
 * that result to list a workbook's worksheet names through COM automation. The static constructor
 * runs the detection and stores it in a static flag that IsInstalled exposes. GetExcelSheets
 * checks that flag first and returns an empty sequence when it is false. Otherwise it starts a
 * hidden Excel instance and opens the file read-only, retrying once under the en-US culture if the
 * first open throws. It quits and releases that instance whether or not listing succeeds.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using System.Threading;
using System.Globalization;

namespace MileNex.ThirdParty.Microsoft.Office
{
	/// <summary>
	/// Utility for Microsoft Excel.
	/// </summary>
	public class Excel
	{
		#region fields and properties
		
		/// <summary>
		/// Set only by the static constructor, so it reflects the machine at first use and is not
		/// refreshed afterwards.
		/// </summary>
		private static bool _IsExcelInstalled; 
		
		/// <summary>
		/// Gets whether Microsoft Excel is installed on the current machine or not.
		/// </summary>
		public static bool IsInstalled
		{
			get
			{
				return _IsExcelInstalled;
			}
		}

		#endregion

		#region constructors
		/// <summary>
		/// Static constructor
		/// </summary>
		static Excel()
		{
			_IsExcelInstalled = false;
			
			_IsExcelInstalled = TestIfExcelIsInstalled();
		}

		#endregion
		
		#region methods
		
		/// <summary>
		/// Determines whether Excel is installed.
		/// </summary>
		/// <returns></returns>
		private static bool TestIfExcelIsInstalled()
		{
			bool retVal = false;
			
			// --- > Test CLSID
			Type type = Type.GetTypeFromProgID("Excel.Application", false); 
			
			// The ProgID lookup runs first, and the App Paths registry entry is consulted only
			// when no registered type is found.
			if (type == null)
			{
				RegistryKey key = null;
				
				// --- > Test Registry
				try
				{
					key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\excel.exe", false);
					
					if (key != null)
					{
						// The key's unnamed default value is read as the path to the Excel
						// executable.
						string excelPath = key.GetValue("", true).ToString();
						
						if (File.Exists(excelPath))
						{
							FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(excelPath);
							
							// Only the major file version counts: a file version 16.0.x gives 16
							// and passes, while 8.x fails.
							retVal = versionInfo.FileMajorPart >= 9;
						}
					}
				}
				catch
				{
				}
				finally
				{
					// Closed in the finally so the key is released even when reading its value or
					// the file version throws.
					if (key != null)
						key.Close();
				}
			}
			else
			{
				retVal = true;
			}
			
			return retVal;
		}

		/// <summary>
		/// Gets the sheets included in the excel file.
		/// </summary>
		/// <returns>List of string</returns>
		public static IEnumerable<string> GetExcelSheets(string fileName)
		{
			// Skips COM creation entirely when detection failed.
			if (!IsInstalled) return new string[] { };
			
			// --- > Call to Excel via PInvoke
			List<string> retVal = new List<string>();
			Application xlApplication = null;
			
			
			try
			{
				// --- > Create Excel application
				Application excel = (Application)
				Activator.CreateInstance(Type.GetTypeFromCLSID(new
				                                               Guid("00024500-0000-0000-C000-000000000046")));
				
				excel.Visible = false;
				// Assigned only after creation succeeds, so the finally block quits only an
				// instance that actually exists.
				xlApplication = excel;
				
				
				// --- > Open Excel file
				Workbook xlWorkBook = null;
				try
				{
					xlWorkBook = xlApplication.Workbooks.Open(fileName, 0, true, 5, "", "", false, XlPlatform.xlWindows,
					                                          string.Empty, false, false, 0, false, Type.Missing, Type.Missing);
				}
				catch
				{
					// The retry runs under en-US, and the caller's culture is restored even if the
					// retry throws; a second failure propagates after Excel has been quit.
					CultureInfo originalCulture =
						Thread.CurrentThread.CurrentCulture;
					
					Thread.CurrentThread.CurrentCulture =
						new CultureInfo("en-US");
					
					try
					{
						xlWorkBook = xlApplication.Workbooks.Open(fileName, 0, true, 5, "", "", false, XlPlatform.xlWindows,
						                                          string.Empty, false, false, 0, false, Type.Missing, Type.Missing);
					}
					finally
					{
						Thread.CurrentThread.CurrentCulture = originalCulture;
					}
				}
				
				if (xlWorkBook != null)
				{
					// --- > Get all worksheets; chart sheets are skipped
					foreach (object sheet in xlWorkBook.Sheets)
						if (sheet is Worksheet)
							retVal.Add(((Worksheet)sheet).Name);
				}
			}
			finally
			{
				if (xlApplication != null)
				{
					xlApplication.Quit();
					Marshal.ReleaseComObject(xlApplication);
				}
			}
			
			return retVal;
		}
		#endregion
	}
}
