/*
 * Returns every assembly loaded in the current application domain, or null if that lookup throws.
 */
using System;
using System.Reflection;

namespace MileNex.Info
{
	public class ProgramInfo
	{
		public static Assembly[] GetAssemblyVersionsAppDir()
		{
			try
			{
				return AppDomain.CurrentDomain.GetAssemblies();
			}
			catch
			{
				return null;
			}
		}
	}
}
