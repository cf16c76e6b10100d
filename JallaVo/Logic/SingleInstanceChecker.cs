/*
 * Lets only one process hold a named instance at a time. A named mutex does this, with a "Global\"
 * prefix in global mode; on Mono, a byte lock on a file is needed as well. SetActive takes
 * ownership and throws SingleInstanceCheckerException when another holder exists. IsActive only
 * probes and does not keep ownership. Release or Dispose gives up both the mutex and the file.
 * SinglePjlInstanceChecker fixes the instance name.
 */
using System;
using System.IO;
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

    public class SingleInstanceChecker : IDisposable
    { 
        /// <summary>
        /// Non-null only while this object owns the instance.
        /// </summary>
        private Mutex _mutex = null;
        private FileStream _LockFile = null;
        private string _InstanceName;
        private string _MutexName;
        private bool _Global;

        public SingleInstanceChecker(bool global, string instanceName, bool setActive)
        {
            _InstanceName = instanceName;
            _Global = global;
            _MutexName = CreateMutexName();

            if (setActive)
            {
                SetActive();
            }
        }

        /// <summary>
        /// Tries to create the mutex. createdNew false means another holder exists. Any exception
        /// also reports the instance as active.
        /// </summary>
        public bool IsActive()
        {
            bool ret = true;
            try
            {
                bool createdNew = false;
                Mutex mutex = new Mutex(true, _MutexName, out createdNew);
                ret = !createdNew;

                // Only a newly created mutex is owned here, so only that one is released.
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

        public void SetActive()
        {
            // A second call after a successful one does nothing.
            if (_mutex != null)
            {
                return;
            }

            bool created = false;
            try
            {
                _mutex = new Mutex(true, _MutexName, out created);
                // On Mono the file lock must also succeed for ownership to count.
                created = created && LockInstanceFile();
            }
            catch { }
            // Exceptions leave created false and are treated as "already running". The handle is
            // closed, so a failed attempt keeps nothing.
            if (!created)
            {
                _mutex?.Close();
                _mutex = null;
                throw new SingleInstanceCheckerException("Application is already running");
            }
        }

        /// <summary>
        /// Fields are set to null after closing, so a second call does nothing. ReleaseMutex has to
        /// run on the thread that acquired the mutex.
        /// </summary>
        public void Release()
        {
            if (_mutex != null)
            {
                _mutex.ReleaseMutex();
                _mutex.Close();
                _mutex = null;
            }
            if (_LockFile != null)
            {
                _LockFile.Close();
                _LockFile = null;
            }
        }

        /// <summary>
        /// Mono does not share named mutexes between processes, so there a lock on a file named
        /// after the instance stands in for the mutex: in the user's data folder, or with "Global\"
        /// in the temp folder. False when another process holds it or the file can't be locked.
        /// </summary>
        private bool LockInstanceFile()
        {
            // A Mono.Runtime type exists only on Mono. Elsewhere the mutex alone is enough and no
            // file is created.
            if (Type.GetType("Mono.Runtime") == null)
            {
                return true;
            }
            try
            {
                string folder = _Global ? Path.GetTempPath() : Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
                _LockFile = new FileStream(Path.Combine(folder, _InstanceName + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                // Locking the first byte fails while another process holds that byte.
                _LockFile.Lock(0, 1);
                return true;
            }
            catch
            {
                if (_LockFile != null)
                {
                    _LockFile.Close();
                    _LockFile = null;
                }
                return false;
            }
        }

        private string CreateMutexName()
        {
            if (_Global)
            {
                // On Windows the Global\ namespace spans sessions, so instances in other user
                // sessions also collide.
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
    /// Defaults to a per-session, non-global check.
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
