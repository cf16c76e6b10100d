using System;
using System.IO.Ports;

namespace JallaVo.Logic
{
    /// <summary>
    /// Used to select optional extra parameters that will be added to a file to be printed
    /// </summary>
    public enum ExtraParamInfos
    {
        /// <summary>
        /// No extra Param used
        /// </summary>
        None,
        /// <summary>
        /// Choose this if you want to add the file number of a file
        /// </summary>
        FileNr,
        /// <summary>
        /// Choose this if you want to add the Uri of a file
        /// </summary>
        UriOfFile
    }
}
