/*
 * Describes a file by name, size and write time, with its content read as a stream.
 */
using System;
using System.IO;

namespace MileNex.Utils
{
    public interface IVirtualFile
    {
        string FileName { get; }
        long FileSize { get;}
        DateTime WriteTime { get; }
        Stream GetFileContent();
    }
}
