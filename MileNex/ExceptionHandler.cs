using System;
using MileNex.Logs;

namespace MileNex
{
    /// <summary>
    /// Writes caught exceptions to the main log. It never throws, so it is safe inside catch blocks.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void LogException(this Exception ex)
        {
            try
            {
                MainLogFile.Instance.WriteException(ex);
            }
            catch { }
        }
    }
}
