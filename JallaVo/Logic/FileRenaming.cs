/*
 * Turns a file name into its target name using a parameter template, then copies the file under
 * that name into the work connector and returns the copy's URI. While Enabled is false, names pass
 * through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections;
using DorroTia;
using MileNex;
using System.IO;
using MileNex.Serialization;

namespace JallaVo.Logic
{
[Serializable]
public class FileRenaming : ISerializable
{
	public FileRenaming()
	{
        // The default template is the file-name parameter, so enabling renaming without changing
        // Format builds the name from that parameter.
        Format = TextParams.FileName.GetParsableParameter(string.Empty);
	}

    public FileRenaming(SerializationInfo info, StreamingContext context)
        : this()
    {
        PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
    }
    
    public bool Enabled {get; set;}
    public string Format { get; set; }
    
    public string GetDesiredName(string fileName)
    {
        // The template yields the name without its extension, and the original extension is always
        // appended. Example: a template producing "Invoice" for "a.pdf" gives "Invoice.pdf".
        if (!Enabled) return fileName;
        
        Hashtable p = new Hashtable();
        p[ExtraParamInfos.UriOfFile] = fileName;

        string newFileNameWithoutExt = TextParams.ParseAllParams(this.Format, p, null);
        return newFileNameWithoutExt + Path.GetExtension(fileName);

    }

    public Uri Rename(DestConnector workCn, DestConnector srcCn, IFileID file)
    {
        IFileID newDownFile = new BasicFileID(this.GetDesiredName(file.Name));
        // When source and work are the same connector and the name is unchanged, the file's own
        // URI is returned without copying; otherwise the file is copied, overwriting any file that
        // already has the new name.
        if (workCn.Equals(srcCn) && newDownFile.Equals(file))
        {
            return srcCn.GetLocationIdentifier(file).GetUri();
        }
        
        Stream strm = workCn.CreateFile(ref newDownFile, WhatToDoWhenFileExist.Overwrite);
        srcCn.CopyTo(file, strm);
        return workCn.GetLocationIdentifier(newDownFile).GetUri();
    }

    #region ISerializable Members
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
    }

    #endregion
}
}
