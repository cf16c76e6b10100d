/*
 * Runs a typed background job on another thread and raises its start, progress and completion
 * events through the SynchronizationContext captured when a run starts. RunWorkerAsync stores the
 * argument in an AsyncOperation, copies the caller's cultures and starts WorkerThreadStart. That
 * method raises DoWork, turns its outcome or exception into completion arguments and posts them
 * back, where AsyncOperationCompleted clears the busy and cancel flags before RunWorkerCompleted
 * fires. Cancellation and progress share one ProgressObserver: CancelAsync sets its cancel flag,
 * and its Progress events are forwarded to ReportProgress. Each event goes to typed subscribers
 * and then to those attached through IBackgroundWorker.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Globalization;


namespace MileNex
{
    /// <summary>
    /// Custom BackgroundWorker
    /// </summary>
    /// <typeparam name="TArgument"></typeparam>
    /// <typeparam name="TProgress"></typeparam>
    /// <typeparam name="TResult"></typeparam>
    public class BackgroundWorker<TArgument, TProgress, TResult> : IBackgroundWorker
    {
        public event EventHandler BeforeDoWork;
        public event EventHandler<DoWorkEventArgs<TArgument, TResult>> DoWork;
        public event EventHandler<ProgressChangedEventArgs<TProgress>> ProgressChanged;
        public event EventHandler<RunWorkerCompletedEventArgs<TResult>> RunWorkerCompleted;

        /// <summary>
        /// Non-null only from the start of a run until its completion is posted; ReportProgress
        /// uses it to choose between marshalling to the captured context and calling handlers
        /// directly.
        /// </summary>
        private AsyncOperation asyncOperation = null;
        /// <summary>
        /// These four delegates are made once in the constructor, and the same instances are posted
        /// or invoked on every run.
        /// </summary>
        private readonly Action<object> threadStart;
        private readonly SendOrPostCallback operationCompleted;
        private readonly SendOrPostCallback progressReporter;
        private readonly SendOrPostCallback operationStarting;

        public BackgroundWorker()
        {
            threadStart = WorkerThreadStart;
            operationCompleted = AsyncOperationCompleted;
            progressReporter = ProgressReporter;
            operationStarting = OnBeforeDoWork;
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            // Assigning through the property rather than the field subscribes the worker to the
            // observer's Progress event.
            this.ProgressObserver = new ProgressObserver();
        }

        #region Properties
        private ProgressObserver _Observer;
        public ProgressObserver ProgressObserver
        {
            get
            {
                return _Observer;
            }
            set
            {
                // Unhooking the old observer stops it from driving this worker's progress after it
                // is replaced; the null checks allow the property to be cleared.
                if (_Observer != null)
                    _Observer.Progress -= ProgressObserver_Progress;
                _Observer = value;
                if (_Observer != null)
                    _Observer.Progress += ProgressObserver_Progress;
            }
        }

        public bool CancellationPending
        {
            get
            {
                // Cancellation state lives on the observer, the same object handed to DoWork
                // handlers in DoWorkEventArgs, so a handler can poll it there.
                return this.ProgressObserver.CancelRequested;
            }
            private set
            {
                this.ProgressObserver.CancelRequested = value;
            }
        }
        /// <summary>
        /// Is working
        /// </summary>
        public bool IsBusy { get; private set; }
        /// <summary>
        /// Are the workers progress reporting is enabled
        /// </summary>
        public bool WorkerReportsProgress { get; set; }
        /// <summary>
        /// Is the worker can be canceled
        /// </summary>
        public bool WorkerSupportsCancellation { get; set; }
        #endregion

        private void AsyncOperationCompleted(object state)
        {
            // Both flags are reset before the completed event is raised, so a RunWorkerCompleted
            // handler can call RunWorkerAsync again and start a new run instead of getting null.
            IsBusy = false;
            CancellationPending = false;
            OnRunWorkerCompleted((RunWorkerCompletedEventArgs<TResult>)state);
        }

        /// <summary>
        /// Try to cancels the current batch
        /// </summary>
        public bool CancelAsync()
        {
            // false if cancel is not available
            if (!WorkerSupportsCancellation)
                return false;

            // Only a flag is set; the running DoWork handler has to check it and stop by itself,
            // and true is returned even when no run is active.
            CancellationPending = true;
            return true;
        }

        private void OnBeforeDoWork(object e)
        {
            if (BeforeDoWork != null)
                BeforeDoWork(this, (EventArgs)e);
        }

        /// <summary>
        /// Raises the DoWork event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDoWork(DoWorkEventArgs<TArgument, TResult> e)
        {
            // All handlers share one arguments object, so Cancel or Result set by any of them
            // counts; an exception from any handler ends the run and becomes the completion Error.
            if (DoWork != null)
                DoWork(this, e);

            if (_ExplicitDoWork != null)
                _ExplicitDoWork(this, e);
        }

        /// <summary>
        /// Raises the ProgressChanged event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnProgressChanged(ProgressChangedEventArgs<TProgress> e)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, e);

            if (_ExplicitProgressChanged != null)
                _ExplicitProgressChanged(this, e);
        }

        /// <summary>
        /// Raise the completed event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs<TResult> e)
        {
            if (RunWorkerCompleted != null)
                RunWorkerCompleted(this, e);

            if (_ExplicitRunWorkerCompleted != null)
                _ExplicitRunWorkerCompleted(this, e);
        }

        private void ProgressReporter(object state)
        {
            OnProgressChanged((ProgressChangedEventArgs<TProgress>)state);
        }

        /// <summary>
        /// Invoke the ProgressChanged event
        /// </summary>
        /// <param name="percentProgress"></param>
        /// <returns></returns>
        public bool ReportProgress(int percentProgress)
        {
            return ReportProgress(percentProgress, default(TProgress));
        }

        /// <summary>
        ///  Invoke the ProgressChanged event
        /// </summary>
        /// <param name="percentProgress"></param>
        /// <param name="userState"></param>
        /// <returns></returns>
        public bool ReportProgress(int percentProgress, TProgress userState)
        {
            // An upper bound of 100 makes the given number both Progress and Percentage: 40 gives
            // 40%, 150 is capped to 100 by the ProgressInfo setter, and -5 gives a Percentage of
            // 0.
            return ReportProgress(new ProgressInfo(100, percentProgress), userState);
        }

        /// <summary>
        /// Invoke the ProgressChanged event
        /// </summary>
        public bool ReportProgress(ProgressInfo pi, TProgress userState)
        {
            if (!WorkerReportsProgress)
                return false;

            var e = new ProgressChangedEventArgs<TProgress>(pi, userState);
            // Outside a run there is no AsyncOperation, so handlers are called directly on the
            // reporting thread.
            if (asyncOperation != null)
                asyncOperation.Post(progressReporter, e);
            else
                progressReporter(e);

            return true;
        }

        /// <summary>
        /// Cultures of the thread that called RunWorkerAsync, reapplied on the worker thread so
        /// that formatting there matches the caller.
        /// </summary>
        CultureInfo _CurrentThreadCulture, _CurrentUIThreadCulture;


        /// <summary>
        /// Try to start the background operation
        /// </summary>
        /// <returns></returns>
        public IAsyncResult RunWorkerAsync()
        {
            return RunWorkerAsync(default(TArgument));
        }

        /// <summary>
        /// Try to start the background operation
        /// </summary>
        public IAsyncResult RunWorkerAsync(TArgument argument)
        {
            // A second start while a run is active is refused with null rather than an exception.
            if (IsBusy)
                return null;

            IsBusy = true;
            CancellationPending = false;
            // AsyncOperationManager captures the calling thread's SynchronizationContext, so later
            // posts run there; the argument travels as the operation's user state.
            asyncOperation = AsyncOperationManager.CreateOperation(argument);
            _CurrentThreadCulture = Thread.CurrentThread.CurrentCulture;
            _CurrentUIThreadCulture = Thread.CurrentThread.CurrentUICulture;
            // The run starts through the delegate's BeginInvoke; the returned IAsyncResult belongs
            // to that call, and no callback or state is given.
            return threadStart.BeginInvoke(null, null, null);
        }

        private void WorkerThreadStart(object obj)
        {
            try
            {
                // If the cultures cannot be set, the failure is swallowed and the job still runs.
                Thread.CurrentThread.CurrentCulture = _CurrentThreadCulture;
                Thread.CurrentThread.CurrentUICulture = _CurrentUIThreadCulture;
            }
            catch { }

            TResult workerResult = default(TResult);
            Exception error = null;
            bool canceled = false;

            // Posted to the captured context without waiting, so DoWork starts on this thread at
            // once.
            asyncOperation.Post(operationStarting, EventArgs.Empty);
            try
            {
                DoWorkEventArgs<TArgument, TResult> doWorkArgs = new DoWorkEventArgs<TArgument, TResult>(
                    this.ProgressObserver, (TArgument)asyncOperation.UserSuppliedState);
                OnDoWork(doWorkArgs);
                // When a handler sets Cancel, the run is reported as cancelled and Result stays
                // default.
                if (doWorkArgs.Cancel)
                    canceled = true;
                else
                    workerResult = doWorkArgs.Result;
            }
            catch (UserCanceledException ex)
            {
                // A UserCanceledException counts as a cancellation but is still passed on as
                // Error.
                this.ProgressObserver.NotifyProgress(string.Empty, false);
                canceled = true;
                error = ex;
            }
            catch (Exception ex)
            {
                // Any other exception becomes Error, with Cancelled false and a default Result.
                this.ProgressObserver.NotifyProgress(string.Empty, false);
                error = ex;
            }

            RunWorkerCompletedEventArgs<TResult> completedArgs = new RunWorkerCompletedEventArgs<TResult>(
                workerResult, error, canceled);
            // The field is cleared before completion is posted, because the operation cannot post
            // after completion; later progress goes to the handlers directly.
            AsyncOperation operation = asyncOperation;
            asyncOperation = null;
            // PostOperationCompleted posts the callback to the captured context and ends the
            // operation.
            operation.PostOperationCompleted(operationCompleted, completedArgs);
        }

        void ProgressObserver_Progress(object sender, ProgressInfoChangedEventArgs e)
        {
            // Observer progress carries no user state, so default(TProgress) is passed.
            ReportProgress(e.Info, default(TProgress));
        }

        #region Explicit Impl
        /// <summary>
        /// Backing delegates for the interface events; the On methods raise them after the typed
        /// events.
        /// </summary>
        event EventHandler<DoWorkEventArgs> _ExplicitDoWork;
        event EventHandler<ProgressInfoChangedEventArgs> _ExplicitProgressChanged;
        event EventHandler<RunWorkerCompletedEventArgs> _ExplicitRunWorkerCompleted;

        event EventHandler<DoWorkEventArgs> IBackgroundWorker.DoWork
        {
            add
            {
                _ExplicitDoWork += value;
            }
            remove
            {
                _ExplicitDoWork -= value;
            }
        }

        event EventHandler<ProgressInfoChangedEventArgs> IBackgroundWorker.ProgressChanged
        {
            add
            {
                _ExplicitProgressChanged += value;
            }
            remove
            {
                _ExplicitProgressChanged -= value;
            }
        }

        event EventHandler<RunWorkerCompletedEventArgs> IBackgroundWorker.RunWorkerCompleted
        {
            add
            {
                _ExplicitRunWorkerCompleted += value;
            }
            remove
            {
                _ExplicitRunWorkerCompleted -= value;
            }
        }

        IAsyncResult IBackgroundWorker.RunWorkerAsync(object argument)
        {
            // The object is cast to TArgument: a wrong type throws InvalidCastException, and null
            // throws NullReferenceException when TArgument is a value type.
            return RunWorkerAsync((TArgument)argument);
        }

        bool IBackgroundWorker.ReportProgress(int percentProgress, object userState)
        {
            // The same casting rule applies to TProgress.
            return ReportProgress(percentProgress, (TProgress)userState);
        }

        bool IBackgroundWorker.ReportProgress(ProgressInfo pi, object userState)
        {
            return ReportProgress(pi, (TProgress)userState);
        }
        #endregion
    }

    /// <summary>
    /// Non typed BackgroundWorker
    /// </summary>
    public class BackgroundWorkerNT : BackgroundWorker<Object, Object, Object>
    {
        /// <summary>
        /// Object for the argument, progress state and result, so any value passes the casts in the
        /// interface methods.
        /// </summary>
        public BackgroundWorkerNT()
            : base()
        { }
    }
}
