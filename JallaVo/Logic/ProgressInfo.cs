/*
 * Reports progress through an observer that holds one ProgressInfo, a current value and an upper
 * bound. Every public Progress call goes through one protected virtual method. That method updates
 * the shared ProgressInfo and raises OperationProgress with it and an info format string. A
 * sub-observer made by CreateSubObserver forwards its reports to its owner. Event args hold a
 * reference to the observer's ProgressInfo, not a copy.
 */
using System;

namespace JallaVo.Logic
{
    public class ProgressInfo
    {
        private int m_Progress;
        private int m_MaxProgress;

        #region Properties

        public int Progress {
            get { return this.m_Progress; }
            // The guard changes nothing: assigning an equal value gives the same result.
            set { if (value != this.m_Progress) this.m_Progress = value; }
        }

        public int Remaining {
            // Nothing keeps Progress within bounds. With UpperBounds 10 and Progress 12 the result
            // is -2.
            get { return UpperBounds - Progress; }
        }

        public int UpperBounds {
            get { return this.m_MaxProgress; }
            set { this.m_MaxProgress = value; }
        }

        #endregion

        #region Ctor

        public ProgressInfo() { }

        public ProgressInfo(int upperBounds) {
            this.UpperBounds = upperBounds;
        }

        #endregion
    }

    public class OperationInfoEventArgs : EventArgs
    {
        #region Variables

        /// <summary>
        /// Starts empty, but the one-argument constructor can set it to null.
        /// </summary>
        private string m_Info = string.Empty;

        #endregion

        #region Properties
        public string Info {
            get { return m_Info; }
            set { m_Info = value; }
        }
        #endregion

        #region ctor

        public OperationInfoEventArgs() {

        }

        public OperationInfoEventArgs(string info) {
            m_Info = info;
        }
        #endregion
    }

    public class ProgressInfoEventArgs : OperationInfoEventArgs
    {
        #region Variables

        private ProgressInfo m_PI;

        #endregion

        #region Properties

        public ProgressInfo ProgressInfo {
            get { return m_PI; }
            set { m_PI = value; }
        }

        #endregion

        #region Ctor

        public ProgressInfoEventArgs() { }

        public ProgressInfoEventArgs(ProgressInfo pi, string info) {
            Info = info;
            ProgressInfo = pi;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Info is a format string: {0} is the progress and {1} the upper bound. For "Copied {0} of
        /// {1}" with 3 and 10, the result is "Copied 3 of 10".
        /// </summary>
        public string ParseInfo() {
            return string.Format(Info, ProgressInfo.Progress, ProgressInfo.UpperBounds);
        }
        #endregion
    }

    public class OperationObserver
    {
        #region Variables

        /// <summary>
        /// Created by the constructor and never replaced. Every event passes this same object.
        /// </summary>
        private ProgressInfo m_PI;

        #endregion

        #region Events

        public event OperationProgressDelegate OperationProgress;

        #endregion

        #region Properties

        public ProgressInfo ProgressInfo {
            get { return m_PI; }
        }

        #endregion

        #region Ctor

        public OperationObserver() {

            m_PI = new ProgressInfo();
        }
        #endregion

        #region Methods

        public void IncrementProgress(string info) {
            // The stored progress is incremented first, and that new value is reported. From 4 the
            // call reports 5.
            Progress(++m_PI.Progress, info);
        }

        public void Progress(string info) {
            // Repeats the current progress and bounds with new info text.
            Progress(m_PI.Progress, info);
        }

        public void Progress(int curProgress, string info) {
            Progress(m_PI.UpperBounds, curProgress, info);
        }

        /// <summary>
        /// All public overloads end here. The state is updated before the event, so handlers see
        /// the new values.
        /// </summary>
        protected virtual void Progress(int upperbounds, int curProgress, string info) {
            m_PI.Progress = curProgress;
            m_PI.UpperBounds = upperbounds;

            if (OperationProgress != null) {
                OperationProgress(this, new ProgressInfoEventArgs(m_PI, info));
            }
        }

        public void Reset(int upperbounds) {
            // Sets a new upper bound, sets progress to 0 and clears the info text.
            Progress(upperbounds, 0, string.Empty);
        }

        public OperationObserver CreateSubObserver() {
            return new SubOperationObserver(this);
        }

        #endregion

        #region sub classes
        /// <summary>
        /// Forwards every report to the owner, so the owner's state and event reflect the
        /// sub-operation; the sub-observer's own ProgressInfo follows what it forwards, its event
        /// is never raised.
        /// </summary>
        class SubOperationObserver : OperationObserver
        {
            #region Variables
            private OperationObserver m_Owner;
            #endregion

            #region Ctor
            public SubOperationObserver(OperationObserver owner) {
                m_Owner = owner;
            }
            #endregion

            /// <summary>
            /// Keeps its own ProgressInfo in step with the report and then calls the owner's
            /// virtual Progress. When the owner is itself a sub-observer, the report travels up to
            /// the root observer, which raises the event.
            /// </summary>
            protected override void Progress(int upperbounds, int curProgress, string info) {
                ProgressInfo.Progress = curProgress;
                ProgressInfo.UpperBounds = upperbounds;
                m_Owner.Progress(upperbounds, curProgress, info);
            }
        }
        #endregion

    }
}
