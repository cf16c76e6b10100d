/*
 * Runs one processing pass over all allowed file locations as a schedulable job. For each location
 * it lists the files not already handled in this pass, copies and renames each one into a shared
 * work folder, and runs the configured action on it. It then applies the success or failure post
 * action through the location's connector. A lock plus the IsBusy flag keep passes from
 * overlapping, and a cancel request is checked between files and after each location. When a pass
 * ends normally, the work folder is emptied, the last execution time is updated and FilesProcessed
 * is raised with every succeeded file; settings are saved after each pass that gets past the busy
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using JallaVo.Logic.Scheduling;
using System.IO;
using MileNex;
using MileNex.IO;
using MileNex.Logs;
using DorroTia;
using FileProcessor.Infrastructure;
namespace JallaVo.Logic
{
public class FilesProcessedEventArgs : EventArgs
{
    /// <summary>
    /// Stores the given collection itself, so handlers see the list of every file that succeeded in
    /// the pass.
    /// </summary>
    public FilesProcessedEventArgs(ICollection<IFileID> succeededFiles)
    {
        this.SucceededFiles = succeededFiles;
    }

    public ICollection<IFileID> SucceededFiles { get; private set; }
}

public class FileProcessor : ISchedulable
{

    public event EventHandler<FilesProcessedEventArgs> FilesProcessed;

    private object SyncObj = new System.Object();

    public FileProcessor()
	{
		// Uses the process configuration from the shared program settings through the Cfg setter,
		// which also subscribes to its property changes.
		this.Cfg = ProgramSettings.Instance.ProcessCfg;
	}


    private FileProcessCfg m_Cfg;
    private OperationObserver m_OO;

    /// <summary>
    /// Created on first read when none was assigned; each pass reports its progress through it.
    /// </summary>
    public OperationObserver OperationObserver
    {
        get
        {
            if (m_OO == null)
            {
                m_OO = new OperationObserver();
            }
            return m_OO;
        }
        set { m_OO = value; }
    }

    private OperationObserver OO
    {
        get { return OperationObserver; }
    }

    public FileProcessCfg Cfg
    {
        get { return m_Cfg; }
        set
        {
            // Assigning the current object does nothing; otherwise the handler moves from the old
            // config to the new one, so only one config is observed.
            if (object.ReferenceEquals(value, this.Cfg)) return;

            if (m_Cfg != null)
            {
                m_Cfg.PropertyChanged -= Cfg_PropertyChanged;
            }
            m_Cfg = value;
            if (m_Cfg != null)
            {
                m_Cfg.PropertyChanged += Cfg_PropertyChanged;
            }
        }
    }

    /// <summary>
    /// Opens the configured work folder; if that throws, the failure is logged and a connector on
    /// the default temp folder is used instead.
    /// </summary>
    private FileDestConnector GetWorkDirectory()
    {
        FileDestConnector retVal = null;
        try
        {
            retVal = this.Cfg.WorkDirectory.CreateConnector(true) as FileDestConnector;
        }
        catch (Exception ex)
        {
            if (retVal != null)
                retVal.Dispose();
            ExceptionHandler.LogException(new Exception(
                string.Format("Couldn't use workfolder '{0}'. Will use '{1}' as workfolder.", this.Cfg.WorkDirectory, FileProcessCfg.DefaultTempFolder), ex));
            retVal = new LocalFileDestination(FileProcessCfg.DefaultTempFolder).CreateConnector(true) as FileDestConnector;
        }        
        return retVal;
    }

    public event EventHandler IsBusyChanged;
    
    public void ProcessFiles()
	{
        // The unlocked check lets a second caller return at once while a pass runs, and the check
        // inside the lock repeats it for callers that got past it together.
        if (Cfg == null || this.IsBusy) return;

        lock (SyncObj)
        {
            if (this.IsBusy) return;
            // The cancel flag is cleared only by the call that starts a run, so a call that returns
            // early because a run is busy keeps a pending cancel.
            _Canceled = false;
            this.IsBusy = true;
        
            ILog lg = MainLogFile.Instance;
            FileDestConnector workCn = null;
            DestConnector srcCn = null;
            try
            {
                List<IBasicFileInfo> files;
                List<IFileID> failedFiles = new List<IFileID>();
                List<IFileID> succeededFiles = new List<IFileID>();
                // Collects successes across locations; passing it as the exclusion list keeps a
                // file handled at an earlier location from being processed again at a later one.
                List<IFileID> allSucceededFiles = new List<IFileID>();
                
                lg.WriteMessage("Start check for new files...");
                foreach (FileLocation fl in this.Cfg.GetAllowedLocations())
                {
                    failedFiles.Clear();
                    succeededFiles.Clear();

                    files = fl.GetFiles(out srcCn, allSucceededFiles);
                    if (files.Any())
                    {
                        lg.WriteMessage("There were {0} files found on location '{1}'.", files.Count, fl.Destination.GetFriendlyFullPath());

                        // Reserves two progress steps per file: one in the action loop and one in
                        // the success or failure post action. Example: 5 files give 10 steps.
                        OO.Reset(files.Count * 2);

                        // The work folder is opened once per pass, only when some location has
                        // files, and is shared by all locations.
                        if (workCn == null)
                            workCn = GetWorkDirectory();
                        string actionTitle = this.Cfg.Action.ActionTitle;
                        
                        lg.WriteMessage("Start {0} on all files...", actionTitle);
                        foreach (IFileID file in files.Select(fileInfo => fileInfo.FileID))
                        {
                            // Skipped files are neither downloaded nor printed but count as
                            // succeeded, so the success post action still runs on them.
                            if (fl.SkipPrintAction)
                            {
                                OO.IncrementProgress(string.Empty);
                                succeededFiles.Add(file);
                            }
                            else
                            {
                                OO.IncrementProgress(string.Format("Perform '{0}' on '{1}'...", actionTitle, file));
                                // A failure here, even after the retry, leaves the loop and ends
                                // the whole pass in the general catch below.
                                string localFileName = this.SafeDownloadRenameFile(workCn, srcCn, file, fl);
                                                            
                                if (this.Cfg.Action.ExecuteAction(fl.PrinterCfg, localFileName))
                                {
                                    succeededFiles.Add(file);
                                }
                                else
                                {
                                    failedFiles.Add(file);
                                }
                            }
                            // Cancelling is only noticed between files, so the file that is being
                            // printed when cancel is requested still finishes, and the files done so
                            // far still get their post actions below.
                            if (this._Canceled) break;
                        }
                        lg.WriteMessage("Finished '{0}' on all files.", actionTitle);
                        lg.WriteMessage(" Files succeeded: {0}.", succeededFiles.Count);
                        lg.WriteMessage(" Files failed: {0}.", failedFiles.Count);
                        HandleSucceededFiles(succeededFiles, srcCn, lg);
                        HandleFailedFiles(failedFiles, srcCn, lg);
                        
                        allSucceededFiles.AddRange(succeededFiles);
                    }
                    else
                    {
                        lg.WriteMessage("No files were found on location '{0}'.", fl.Destination.GetFriendlyFullPath());
                    }
                    // The CanceledException raised after the post actions skips the remaining
                    // locations, the work folder cleanup, the execution time update and
                    // FilesProcessed.
                    ThrowIfCanceled();
                }
                // Reached only when every location finished; it clears the copies made during this
                // pass.
                if (workCn != null)
                    workCn.DeleteAllFiles();

                this.Cfg.LastExecutionTime = DateTime.Now;

                if (allSucceededFiles.Any())
                {
                    OnFilesProcessed(new FilesProcessedEventArgs(allSucceededFiles));
                }           
            }
            catch (CanceledException)
            {
            }
            catch (Exception ex)
            {
                lg.WriteMessage(ex.Message, MessageType.Error);
                ExceptionHandler.LogException(ex);
            }
            finally
            {
                if (workCn != null)
                    workCn.Dispose();
                // Progress is reset and IsBusy is cleared whatever happened, so the next scheduled
                // pass can start.
                OO.Reset(0);
                lg.WriteMessage("Finished checking for new files.");
                this.IsBusy = false;
            }
            // Runs after a normal, canceled or failed pass and saves LastExecutionTime when it was
            // set; an exception from Save leaves ProcessFiles.
            ProgramSettings.Instance.Save();
        }
    }

    void OnFilesProcessed(FilesProcessedEventArgs e)
    {
        if (FilesProcessed != null) FilesProcessed(this, e);
    }

    private void HandleSucceededFiles(List<IFileID> succeededFiles, DestConnector srcCn, ILog lg)
    {
        if (succeededFiles.Any())
        {
            PostProcesses postAction = this.Cfg.PostAction;
            string postActionSummary = postAction.ActionSummary;
            lg.WriteMessage("Start '{0}' on succeeded files...", postActionSummary);
            foreach (IFileID file in succeededFiles)
            {
                // Each file uses the second of the two progress steps reserved in ProcessFiles,
                // and the post action receives the source connector with the file's original ID.
                OO.IncrementProgress(string.Format("Perform '{0}' on '{1}'...", postActionSummary, file));
                postAction.DoAction(srcCn, file);
            }
            lg.WriteMessage("Finished '{0}' on succeeded files...", postActionSummary);
        }
    }

    private void HandleFailedFiles(List<IFileID> failedFiles, DestConnector srcCn, ILog lg)
    {
        if (failedFiles.Any())
        {
            lg.WriteMessage("{0} files have failed.", failedFiles.Count);
            
            // Failed files use the separate FailedPostAction and also use their second progress
            // step.
            PostProcesses postAction = this.Cfg.FailedPostAction;
            string postActionSummary = postAction.ActionSummary;
            lg.WriteMessage("Start '{0}' on failed files...", postActionSummary);
            foreach (IFileID file in failedFiles)
            {
                OO.IncrementProgress(string.Format("Perform '{0}' on '{1}'...", postActionSummary, file));
                postAction.DoAction(srcCn, file);
            }
            lg.WriteMessage("Finished '{0}' on failed files...", postActionSummary);
        }
    }


    /// <summary>
    /// On any error the download is retried once into a new connector on a folder name made unique
    /// from the work directory's path. Only this call uses that connector, and a second failure
    /// propagates.
    /// </summary>
    private string SafeDownloadRenameFile(FileDestConnector workCn, DestConnector srcCn, IFileID file, FileLocation fl)
    {
        try
        {
            return DownloadRenameFile(workCn, srcCn, file, fl);
        }
        catch
        {
            workCn = new LocalFileDestination(PathEx.CreateUniqueFolderName(workCn.LocalFileDst.Directory)).CreateConnector(false) as FileDestConnector;
            return DownloadRenameFile(workCn, srcCn, file, fl);
        }
    }

    private string DownloadRenameFile(FileDestConnector workCn, DestConnector srcCn, IFileID file, FileLocation fl)
    {
        // A non-file source is copied and renamed into the work folder in one step. A local file
        // source is first copied unchanged into the work folder, overwriting, and then renamed
        // there; because Rename then sees the same connector, an unchanged name returns the copy's
        // path without a second copy.
        bool initialFilesAreLocal = srcCn is FileDestConnector;
        string lpFilePath = null;
        if (!initialFilesAreLocal)
        {
            lpFilePath = fl.Renaming.Rename(workCn, srcCn, file).LocalPath;
        }
        else
        {
            Stream strm = workCn.CreateFile(ref file, WhatToDoWhenFileExist.Overwrite);
            srcCn.CopyTo(file, strm);
            lpFilePath = fl.Renaming.Rename(workCn, workCn, file).LocalPath;
        }
        return lpFilePath;
    }

    void Cfg_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    private bool m_IsBusy;
    public bool IsBusy
    {
        get { return m_IsBusy; }
        private set
        {
            // IsBusyChanged fires only on a real change: once when a pass starts and once when it
            // ends.
            if (value == this.IsBusy) return;

            m_IsBusy = value;
            if (this.IsBusyChanged != null) this.IsBusyChanged(this, EventArgs.Empty);
        }
    }


    public long AutoInterval
    {
        // One second expressed in ticks, that is 10,000,000.
        get { return TimeSpan.FromSeconds(1).Ticks; }
    }

    /// <summary>
    /// True as soon as one allowed location reports files. A location that throws is treated as
    /// empty, so one unreachable location does not hide files at the others.
    /// </summary>
    public bool CanPerformAction()
    {
        bool retVal = false;
        foreach (FileLocation curr in this.Cfg.GetAllowedLocations())
        {
            try
            {
                if (curr.HasFiles())
                {
                    retVal = true;
                    break;
                }
            }
            catch
            {
                //ignore exceptions
            }
        }
        return retVal;
    }

    public void PerformAction()
    {
        this.ProcessFiles();
    }

    public void CancelAction()
    {
        // Only sets the flag, which the file loop and ThrowIfCanceled read; it does not interrupt
        // a print already in progress.
        _Canceled = true;
    }

    bool _Canceled;
    private void ThrowIfCanceled()
    {
        if (this._Canceled) throw new CanceledException();
    }
}

public class CanceledException : Exception
{
    public CanceledException()
    { 

    }
    /// <summary>
    /// Returns the same fixed text however the exception was created.
    /// </summary>
    public override string Message
    {
        get
        {
            return "Operation was canceled.";
        }
    }
}
}
