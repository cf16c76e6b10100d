using MileNex;

namespace  MileNex.IO
{
    /// <summary>
    /// SkipFile is pinned to 3 while the others take 0 and 1, so 2 names no member.
    /// </summary>
    public enum WhatToDoWhenFileExist
    {
        CreateNewFileName,
        OverwriteFile,        
        SkipFile=3
    }
    /// <summary>
    /// Names the step that was running, for example when a transfer fails.
    /// </summary>
    public enum Operation
    {      
        Accessing,
        Connecting,
        Copying,
        Creating,
        Writting,
        Reading,       
        Deleting,
    }
}
