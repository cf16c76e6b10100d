/*
 * Holds the settings for one file-processing job: the locations to watch, a work directory, the
 * action to run, and the post-processing steps for processed and failed files. Most properties
 * create a default value on first read, so their getters never return null, and their setters
 * raise PropertyChanged only when the new value differs. Between BeginUpdate and the matching
 * EndUpdate, notifications are only recorded. The outermost EndUpdate then raises a single
 * notification with an empty property name. Serialization goes through
 * PropsSerializationSurrogate, and the deserializing constructor also turns single
 * PostProcessAction values into one-entry PostProcesses lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MileNex.Serialization;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using DorroTia;
using MileNex;
using MileNex.IO;
using MileNex.Logs;

namespace JallaVo.Logic
{
    [Serializable]
    public class FileProcessCfg : ISerializable, INotifyPropertyChanged
    {
        /// <summary>
        /// Each read calls PathEx.CreateTempFolderName again rather than caching the result.
        /// </summary>
        public static string DefaultTempFolder
        {
            get
            {
                return PathEx.CreateTempFolderName(GlobalVariables.ProgramName + "_Temp");
            }
        }
        /// <summary>
        /// PostAction and FailedPostAction are not set here; their getters fill in the defaults on
        /// first read.
        /// </summary>
        public FileProcessCfg()
        {
            FileLocations = new List<FileLocation>();
            Action = new FileProcessAction();
            WorkDirectory = new LocalFileDestination(DefaultTempFolder);
        }

        /// <summary>
        /// Chaining to the parameterless constructor makes the defaults exist before
        /// DefaultSetObjectData copies stored values over them.
        /// </summary>
        public FileProcessCfg(SerializationInfo info, StreamingContext context) : this()
        {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);

            SerializationInfoWrapper wrapper = new SerializationInfoWrapper(info);

            // When "PostAction" holds a PostProcessAction, the list becomes a single PostProcess
            // wrapping it. Reading PostAction first runs its lazy getter, so Clear also removes
            // the default "Processed Files" entry.
            PostProcessAction t = wrapper.GetValue<PostProcessAction>("PostAction");
            if (t != null)
            {
                PostAction.Clear();
                PostAction.Add(new PostProcess(t));
            }

            t = wrapper.GetValue<PostProcessAction>("FailedPostAction");
            if (t != null)
            {
                FailedPostAction.Clear();
                FailedPostAction.Add(new PostProcess(t));
            }
        }

        private bool _OnlyAllowOneLocation = false;

        private long? _SingleLocationID = null;

        /// <summary>
        /// The one chosen location is returned only when OnlyAllowOneLocation is true and
        /// SingleLocationID matches an entry. For example, with the flag on and ID 5 but no
        /// location with ID 5, the full FileLocations list comes back.
        /// </summary>
        public IEnumerable<FileLocation> GetAllowedLocations()
        {
            FileLocation fileLocation = SingleLocation;
            if (OnlyAllowOneLocation && fileLocation != null)
            {
                return new List<FileLocation> { fileLocation };
            }

            return FileLocations;
        }

        List<FileLocation> m_FileLocations = null;
        /// <summary>
        /// The getter never returns null. The setter compares references, so assigning the same
        /// list instance raises no notification.
        /// </summary>
        public List<FileLocation> FileLocations
        {
            get
            {
                if (m_FileLocations == null)
                {
                    m_FileLocations = new List<FileLocation>();
                }
                return m_FileLocations;
            }
            set
            {
                if (m_FileLocations == value) return;
                m_FileLocations = value;
                OnPropertyChanged("FileLocations");
            }
        }

        /// <summary>
        /// Only SingleLocationID holds state; this property looks the location up in FileLocations
        /// on each read. Setting null clears the ID. Setting a location that is not in
        /// FileLocations stores its ID, but the getter then returns null.
        /// </summary>
        [XmlIgnore]
        public FileLocation SingleLocation
        {
            get
            {
                return FileLocations.FirstOrDefault(x => x.ID == SingleLocationID);
            }
            set
            {
                SingleLocationID = value?.ID;
            }
        }

        public long? SingleLocationID
        {
            get
            {
                return _SingleLocationID;
            }
            set
            {
                if (_SingleLocationID == value) return;
                _SingleLocationID = value;
                // Both names are raised because SingleLocation is derived from this ID.
                OnPropertyChanged("SingleLocation");
                OnPropertyChanged("SingleLocationID");
            }
        }

        /// <summary>
        /// Indicates that the user can only select one location to be monitored for this endpoint
        /// </summary>
        public bool OnlyAllowOneLocation
        {
            get
            {
                return _OnlyAllowOneLocation;
            }
            set
            {
                if (_OnlyAllowOneLocation == value) return;

                _OnlyAllowOneLocation = value;
                OnPropertyChanged("OnlyAllowOneLocation");
            }
        }

        LocalFileDestination m_WorkDirectory = null;
        public LocalFileDestination WorkDirectory
        {
            get
            {
                if (m_WorkDirectory == null)
                {
                    m_WorkDirectory = new LocalFileDestination(DefaultTempFolder);
                }
                return m_WorkDirectory;
            }
            // A directory equal to LocalUserFolder or LogFolder, compared with ordinal string
            // equality, is refused. An error is logged and the field is cleared, so the next read
            // yields a fresh default temp folder. No PropertyChanged is raised in that case.
            // Assigning null also leads to a default on the next read.
            set
            {
                if (m_WorkDirectory == value) return;
                if (value != null)
                {
                    if (value.Directory != null)
                    {
                        if (string.Equals(value.Directory, GlobalVariables.LocalUserFolder) || string.Equals(value.Directory, GlobalVariables.LogFolder))
                        {
                            m_WorkDirectory = null;
                            MainLogFile.Instance.WriteMessage(new LogEntry("Using folder '" + value.Directory + "' is not allowed, because this folder should only be used by '" + GlobalVariables.ProgramName + "'", MessageType.Error));
                            return;
                        }
                    }
                }
                m_WorkDirectory = value;
                OnPropertyChanged("WorkDirectory");
            }
        }

        PostProcesses m_PostAction = null;
        public PostProcesses PostAction
        {
            get
            {
                if (m_PostAction == null)
                {
                    m_PostAction = new PostProcesses();
                    // A new list starts with one PostProcess pointing at "Processed Files" under
                    // LocalUserFolder. FailedPostAction does the same with "Failed Files".
                    m_PostAction.Add(new PostProcess(Path.Combine(GlobalVariables.LocalUserFolder, "Processed Files")));
                }
                return m_PostAction;
            }
            set
            {
                if (m_PostAction == value) return;
                m_PostAction = value;
                OnPropertyChanged("PostAction");
            }
        }

        PostProcesses m_FailedPostAction = null;
        public PostProcesses FailedPostAction
        {
            get
            {
                if (m_FailedPostAction == null)
                {
                    m_FailedPostAction = new PostProcesses();
                    m_FailedPostAction.Add(new PostProcess(Path.Combine(GlobalVariables.LocalUserFolder, "Failed Files")));
                }
                return m_FailedPostAction;
            }
            set
            {
                if (m_FailedPostAction == value) return;
                m_FailedPostAction = value;
                OnPropertyChanged("FailedPostAction");
            }
        }

        FileProcessAction m_Action = null;
        public FileProcessAction Action
        {
            get
            {
                if (m_Action == null)
                {
                    m_Action = new FileProcessAction();
                }
                return m_Action;
            }
            set
            {
                if (m_Action == value) return;
                m_Action = value;
                OnPropertyChanged("Action");
            }
        }

        DateTime? m_LastExecutionTime = null;
        public DateTime? LastExecutionTime
        {
            get
            {
                return m_LastExecutionTime;
            }
            set
            {
                if (m_LastExecutionTime == value) return;
                m_LastExecutionTime = value;
                OnPropertyChanged("LastExecutionTime");
            }
        }

        /// <summary>
        /// A counter rather than a flag lets BeginUpdate/EndUpdate pairs nest. Two BeginUpdate
        /// calls need two EndUpdate calls before notifications flow again.
        /// </summary>
        private int m_IsUpdating = 0;
        public bool IsUpdating
        {
            get
            {
                return m_IsUpdating > 0;
            }
        }

        public void BeginUpdate()
        {
            m_IsUpdating++;
        }

        public void EndUpdate()
        {
            // Extra EndUpdate calls return early, so the counter never drops below zero.
            if (IsUpdating == false) return;
            m_IsUpdating--;
            if (m_IsUpdating <= 0)
            {
                m_IsUpdating = 0;
                // Only one notification is raised, however many properties changed during the
                // update. The empty name tells listeners that any property may have changed.
                if (m_PropChanged)
                {
                    m_PropChanged = false;
                    OnPropertyChanged(string.Empty);
                }
            }
        }

        private bool m_PropChanged = false;
        /// <summary>
        /// While updating, only the flag is set and the property name is dropped, which is why
        /// EndUpdate reports an empty name.
        /// </summary>
        void OnPropertyChanged(string propName)
        {
            if (IsUpdating)
            {
                m_PropChanged = true;
                return;
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// All state is written by the surrogate's default property copy. The constructor above
        /// reads it back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }
    }
}
