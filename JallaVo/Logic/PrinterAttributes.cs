/*
 * Flags describing a printer. Each member is a distinct power of two, so members combine with
 * bitwise OR.
 */
using System;
using MileNex;
using System.Management;
using JallaVo.UI.FileDestinationOptions;

namespace JallaVo.Logic
{
    /// <summary>
    /// Used to describe the printer
    /// </summary>
    [Flags]
    public enum PrinterAttributes : uint
    {
        Queed =1,
        Direct = 2,
        Default = 4,
        Shared = 8,
        Network = 16,
        Hidden = 32,
        Local = 64,
        /// <summary>
        /// Local + Network is 64 + 16 = 80, a combination of two bits rather than a bit of its own.
        /// </summary>
        NetworkPrinter = Local + Network,
        EnableDefQ = 128,
        KeepPrintedJobs = 256,
        DoCompleteFirst = 512,
        WorkOffline = 1024,
        BiDirectional = 2048,
        RawOnly = 4096,
        Published = 8192
    }

}
