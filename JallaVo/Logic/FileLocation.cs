/*
 * Describes one watched source location: the destination its files are read from, the mask that
 * selects them, an optional file group filter, and the renaming and printer settings applied to
 * its files. GetFiles opens a connector on the destination and lists the files matching the mask.
 * It orders them by creation time when the connector allows sorting, drops excluded IDs, and then
 * narrows the list to the file group. Each instance gets a process-wide unique ID on first access,
 * and equality and hashing use only that ID. Deserialization restores properties through the
 * shared surrogate and then replaces any missing value with the same defaults the parameterless
 * constructor sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MileNex.Serialization;
using DorroTia;
using MileNex;
using System.Collections;
using MileNex.Logs;

using Predicate = System.Predicate<DorroTia.IBasicFileInfo>;

namespace JallaVo.Logic
{
[Serializable]
public class FileLocation : ISerializable
{
    /// <summary>
    /// Guards TotalIds so that concurrent first reads of ID on different instances never receive
    /// the same number.
    /// </summary>
    private static object LockObjIds = new object();
    public FileLocation()
	{
	    Renaming = new FileRenaming();
        Destination = new LocalFileDestination();
        Mask = "*.*";
        FilesGroup = new FilesGroup();
        PrinterCfg = new PrinterConfig();
	}

    public FileLocation(SerializationInfo info, StreamingContext context)
    {
        // Properties are restored first, and the null checks below then supply defaults for values
        // the serialized data did not contain.
        PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
        if (Renaming == null) Renaming = new FileRenaming();
        if (Destination == null)
        {
            // When the surrogate left Destination empty, the entry named "Destination" is read
            // directly as a FileDestination; if that is also missing or null, a local destination
            // is used.
            SerializationInfoWrapper i = new SerializationInfoWrapper(info);
            if (i.HasValue("Destination"))
            {
                Destination = i.GetValue<FileDestination>("Destination");
            }
            if (Destination == null)
                Destination = new LocalFileDestination();
        }
        if (Mask == null) Mask = "*.*";
        if (FilesGroup == null) FilesGroup = new FilesGroup();
        if (PrinterCfg == null) PrinterCfg = new PrinterConfig();
    }
    private static long TotalIds = 0;
    private long m_Id;
    [System.Xml.Serialization.XmlIgnore]
    public long ID
    {
        get
        {
            // The unlocked test skips the lock once an ID exists, and the second test inside the
            // lock stops two threads from each assigning one. IDs start at 1, so 0 means not yet
            // assigned. Example: the first instance read gets 1 and the next distinct instance
            // gets 2.
            if (m_Id == 0)
            {
                lock (LockObjIds)
                {
                    if (m_Id == 0)
                    {
                        m_Id = ++TotalIds;
                    }
                }
            }
            return m_Id;
        }
    
    }
    
    public IFileDestination Destination { get; set; }
	public string Mask { get; set; }
    public FilesGroup FilesGroup { get; set; }
    public FileRenaming Renaming { get; set; }
    public PrinterConfig PrinterCfg { get; set; }
    public bool SkipPrintAction { get; set; }

    /// <summary>
    /// Runs the full GetFiles pipeline, including sorting, exclusion and group filtering, so it is
    /// true only when files survive every filter; errors propagate as the wrapped exception from
    /// GetFiles.
    /// </summary>
    public bool HasFiles()
    {
        return this.GetFiles().Any();
    }
	public List<IBasicFileInfo> GetFiles()
    {
        DestConnector srcCn = null;
        List<IBasicFileInfo> retVal = GetFiles(out srcCn, null);
        if (srcCn != null)
        {
            srcCn.Dispose();
        }
        return retVal;
    }
    /// <summary>
    /// srcCn is set to the same connector object that the using block below creates, and
    /// filesToExclude may be null. Returns an empty list without opening anything when Destination
    /// is null.
    /// </summary>
    public List<IBasicFileInfo> GetFiles(out DestConnector srcCn, ICollection<IFileID> filesToExclude)
    {
        srcCn = null;
        List<IBasicFileInfo> retVal = new List<IBasicFileInfo>();
        if (this.Destination == null) return retVal;
        try
        {
            bool allowSort = true;

            using (DestConnector tsCn = srcCn = this.Destination.CreateConnector(true))
            {
                retVal = tsCn.GetFiles(DestConnector.ConvertMaskToFilter(Mask), true);
                allowSort = tsCn.AllowSort;
            }

            if (allowSort && retVal.Count > 0)
            {
                // First we sort on creation time, because user probably expects to receive the files in the order they are created.
                // They will only remain in this order if the sort algorithm is stable. To be sure to have a sort agorithm which is stable
                // we sort on FileID at the end if there is no inforation about the creation time available.
                retVal.Sort((x, y) => 
                    {
                        // Files with a creation time sort before files without one; two timed
                        // files compare by time, and two untimed files compare by FileID. Example:
                        // x with a time and y without returns -1, so x comes first.
                        if (x.CreationTime.HasValue == y.CreationTime.HasValue)
                        {
                            if (x.CreationTime.HasValue)
                            {
                                return x.CreationTime.Value.CompareTo(y.CreationTime.Value);
                            }
                            else
                            {
                                return x.FileID.CompareTo(y.FileID);
                            }
                        }
                        else if (x.CreationTime.HasValue == false)
                            return 1;
                        else
                            return -1;
                        } );

            }

            // Exclusion relies on IFileID equality through Contains; it runs after sorting, so the
            // remaining files keep their order.
            filesToExclude = filesToExclude ?? new List<IFileID>();
            retVal.RemoveAll(x => filesToExclude.Contains(x.FileID));
                
            // An empty group applies no filter; otherwise the result of SearchGroup replaces the
            // list.
            if (this.FilesGroup.Count > 0)
            {
                retVal = this.FilesGroup.SearchGroup(retVal);
            }
        }
        catch (Exception ex)
        {
            // Any failure, including one from the group filter, is rethrown with a localized
            // message naming the destination's friendly path, and the original is kept as the
            // inner exception.
            throw new Exception(string.Format(ResLocator.GetResStr("Res_Err_ReadingFilesInFileLocation"),
                this.Destination.GetFriendlyFullPath(), ex.Message), ex);
        }
        return retVal;
    }

    /// <summary>
    /// Equality uses only ID, so two distinct instances are never equal even with identical
    /// settings; a non-FileLocation falls back to reference equality.
    /// </summary>
    public override bool Equals(object obj)
    {
        FileLocation fl = obj as FileLocation;
        if (fl != null)
        {
            return fl.ID == this.ID;
        }
        else
        {
            return base.Equals(obj);
        }
    }
    public override int GetHashCode()
    {
        return this.ID.GetHashCode();
    }


    #region ISerializable Members
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
    }
    #endregion
}
}
