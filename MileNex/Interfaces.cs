/*
 * Declares contracts for a background worker that raises events around its work, reports progress
 * and can be cancelled, for a provider of a progress observer, and for a listener called before
 * and after a property update.
 */
using System;
using System.ComponentModel;

namespace MileNex
{
    public interface IBackgroundWorker
    {
        #region Events

        event EventHandler BeforeDoWork;
        event EventHandler<DoWorkEventArgs> DoWork;        
        event EventHandler<ProgressInfoChangedEventArgs> ProgressChanged;
        event EventHandler<RunWorkerCompletedEventArgs> RunWorkerCompleted;
        #endregion 

        #region Properties
        
        bool IsBusy { get;}
        ProgressObserver ProgressObserver { get; }
        bool WorkerReportsProgress { get; set; }
        bool WorkerSupportsCancellation { get; set; }
        #endregion

        #region Methode

        bool CancelAsync();
        bool CancellationPending { get; }
        /// <summary>
        /// Both RunWorkerAsync overloads return an IAsyncResult, so a caller can keep the handle
        /// and wait on or poll the run it started.
        /// </summary>
        IAsyncResult RunWorkerAsync();
        IAsyncResult RunWorkerAsync(object argument);
        bool ReportProgress(int percentProgress);
        bool ReportProgress(int percentProgress, object userState);
        bool ReportProgress(ProgressInfo pi, object userState);

        #endregion        
    }

    public interface IProgressObserverProvider
    {
        ProgressObserver Observer { get; }

    }

    public interface IPropertyChangeListener
    {        
        void OnPropertyUpdating(UpdatingEventArgs e);
        
        void OnPropertyUpdated(UpdatedEventArgs e);

    }
}
