/*
 * Keeps the base handler's temporary-activation list as a single binary-serialized file named
 * "lic" in isolated storage that is scoped to the machine and the assembly and keyed by a URL
 * built from the program name. A named global mutex, made in the constructor, guards both load and
 * save across processes. Each operation waits up to five seconds for it through a disposable lock.
 * When loading leaves the list empty, the data is imported from a registry handler with the same
 * program name and then saved back here with the global flag.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Threading;
using MileNex;
using MileNex.Serialization;
using Microsoft.Win32;

namespace GenericLicense
{
	/// <summary>
	/// If temporary licenses are needed, this handler loads/saves them from/to iso storage
	/// </summary>
	[Serializable]
	public class ISTemporaryActivationHandler : TemporaryActivationHandler, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Waits for the mutex when constructed and releases it on Dispose only if it was acquired.
		/// After a timeout the caller goes on without the lock instead of getting an exception.
		/// </summary>
		private class LockedMutex : IDisposable
		{
			private bool		_Acquired;
			private Mutex		_Mutex;

			public LockedMutex(Mutex m, TimeSpan timeout)
			{
				_Acquired	= false;
				_Mutex		= m;
				try
				{
					_Acquired	= _Mutex.WaitOne(timeout, false);
				}
				catch (AbandonedMutexException)
				{
					// the previous owner forgot to release
					_Acquired = true;
				}
			}

			public void Dispose()
			{
				if (_Acquired)
					_Mutex.ReleaseMutex();
			}
		}
 
		/// <summary>
		/// If another process holds the mutex longer than five seconds, the load or save runs
		/// without it.
		/// </summary>
		private static TimeSpan	LockTimeout = new TimeSpan(0,0,5);

		private Mutex	_InterProcMutex;
		private string	_ProgName;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="progName">program name used for the mutex and the store</param>
		public ISTemporaryActivationHandler(string progName, ITempActivationSettings settings) :
			base(settings)
		{
			_ProgName = progName;
			// The Global\ prefix makes the name visible across sessions. For progName "Foo" the
			// name is Global\{FooProcessID-LIC}.
			_InterProcMutex = new Mutex(false, @"Global\{" + progName + "ProcessID-LIC}");

			// Grants full control to the World SID so processes running under other accounts can
			// open and wait on the same mutex.
			MutexAccessRule	mutexRule	= new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
																MutexRights.FullControl,
																AccessControlType.Allow);

			MutexSecurity	mutexSecurity = new MutexSecurity();

			mutexSecurity.AddAccessRule(mutexRule);

			try
			{
				_InterProcMutex.SetAccessControl(mutexSecurity);
			}
			catch (PlatformNotSupportedException)
			{
				// Mono has no access control on named mutexes; the mutex still locks
			}
		}

		public ISTemporaryActivationHandler(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}

		private IDisposable	LockMutex()
		{
			return new LockedMutex(_InterProcMutex, LockTimeout);
		}

		private IsolatedStorageFile	GetStore()
		{
			return IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine |
												IsolatedStorageScope.Assembly,
												null,
												new Url(string.Format("http://www.{0}.be", _ProgName.Replace(" ", string.Empty))));
		}
	
		protected override void LoadTemporaryActivations(bool global)
		{
			IsolatedStorageFile				store		= null;
			IsolatedStorageFileStream		fs			= null;

			try
			{
				using (this.LockMutex())
				{
					store = this.GetStore();

					fs = new IsolatedStorageFileStream("lic", FileMode.Open, FileAccess.Read, FileShare.ReadWrite, store);

					// Passes this handler as the context's additional state for deserialization.
					BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, this));
				
					// A zero-length file is what a save with an empty list leaves behind, so it is
					// skipped.
					if (fs.Length > 0)
					{
						bf.Deserialize(fs);
					}
				}
			}
			catch (FileNotFoundException)
			{
				// the first time, there is no temp. storage available
			}
			catch (Exception e)
			{
				ExceptionHandler.LogException(e);
			}
			finally
			{
				if (fs != null)
					fs.Close();
				if (store != null)
					store.Close();
			}

			// An empty list after loading, whether from a missing file or a failed read, triggers
			// the registry import.
			if (allTempActivations.Count == 0)
			{
				// no temp. activations present
				// check the entire machine if it was transfered from older version of software
				RegTemporaryActivationHandler	regts = new RegTemporaryActivationHandler(_ProgName, this.Settings);

				regts.Initialize();
				
				CopyFrom(regts);

				// Writes the imported data to isolated storage so that later loads find it there.
				if (TempActivation != null)
					SaveTemporaryActivations(true);
			}
		}

		protected override void SaveTemporaryActivations(bool global)
		{
			IsolatedStorageFile				store		= null;
			IsolatedStorageFileStream		fs			= null;

			try
			{
				using (LockMutex())
				{
					store = GetStore();

					// FileMode.Create truncates any existing file, so an empty list leaves a
					// zero-length file.
					fs = new IsolatedStorageFileStream("lic",FileMode.Create,store);

					if (allTempActivations.Count > 0)
					{
						BinaryFormatter bf = new BinaryFormatter();
				
						bf.Serialize(fs, this);
					}
				}
			}
			catch
			{
				// Unlike loading, which logs errors, saving lets exceptions reach the caller after
				// the finally block closes the stream and store.
				throw;
			}
			finally
			{
				if (fs != null)
					fs.Close();
				if (store != null)
					store.Close();
			}
		}
	}
}
