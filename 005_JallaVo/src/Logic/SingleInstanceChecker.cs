using System;
using System.Threading;

namespace JallaVo.Logic
{
    public class SingleInstanceCheckerException : Exception
    {
        public SingleInstanceCheckerException(string message) : base(message)
        { }
    }

    public class InstanceCheckerException : Exception
    {
        private int _MaxAllowed;
        private int _ActiveInstances;

        public InstanceCheckerException(int maxAllowed, int activeInstances)
        {
            _MaxAllowed = maxAllowed;
            _ActiveInstances = activeInstances;
        }

        public int MaxAllowed
        {
            get { return _MaxAllowed; }
        }

        public int ActiveInstances
        {
            get { return _ActiveInstances; }
        }
    }

    /// <summary>
    /// Uses a named mutex to detect another running copy. With "Global\" in the name the check
    /// spans all sessions, otherwise it covers only the current session.
    /// </summary>
    public class SingleInstanceChecker : IDisposable
    { 
        private Mutex _mutex = null;
        private string _InstanceName;
        private string _MutextName;
        private bool _Global;

        public SingleInstanceChecker(bool global, string instanceName, bool setActive)
        {
            _InstanceName = instanceName;
            _Global = global;
            _MutextName = CreateMutexName();

            if (setActive)
            {
                SetActive();
            }
        }

        /// <summary>
        /// Checks for another holder without becoming active. A newly created mutex is released and
        /// closed at once. Any error makes this return true, treating it as active.
        /// </summary>
        public bool IsActive()
        {
            bool ret = true;
            try
            {
                bool createdNew = false;
                Mutex mutex = new Mutex(true, _MutextName, out createdNew);
                ret = !createdNew;

                if (createdNew)
                {
                    mutex.ReleaseMutex();
                }

                mutex.Close();
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Does nothing if already active. Takes ownership of the mutex and throws if another copy
        /// holds it. An error while creating the mutex also ends in that throw.
        /// </summary>
        public void SetActive()
        {
            if (_mutex != null)
            {
                return;
            }

            bool created = false;
            try
            {
                _mutex = new Mutex(true, _MutextName, out created);
            }
            catch { }
            if (!created)
            {
                _mutex = null;
                throw new SingleInstanceCheckerException("Application is already running");
            }
        }

        /// <summary>
        /// ReleaseMutex must be called from the thread that called SetActive, otherwise it throws.
        /// </summary>
        public void Release()
        {
            if (_mutex != null)
            {
                _mutex.ReleaseMutex();
                _mutex.Close();
                _mutex = null;
            }
        }

        private string CreateMutexName()
        {
            if (_Global)
            {
                return string.Format("Global\\{0}", _InstanceName);
            }
            else
            {
                return _InstanceName;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Release();
        }

        #endregion
    }

    /// <summary>
    /// Uses the fixed mutex name "PrintJobLauncher" and is per-session by default.
    /// </summary>
    public class SinglePjlInstanceChecker : SingleInstanceChecker
    {
        public SinglePjlInstanceChecker(bool setActive)
            : this(setActive, false)
        { }

        public SinglePjlInstanceChecker(bool setActive, bool global)
            : base(global, "PrintJobLauncher", setActive)
        { }
    }
}
