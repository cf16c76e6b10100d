using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MileNex.Serialization;
using DorroTia;

namespace JallaVo.Logic
{
    /// <summary>
    /// One rule of PostProcesses: the action is done on the files that the filter accepts.
    /// </summary>
    [Serializable]
    public class PostProcess : PostProcesses.ISetIndex, ISerializable
    {
        public PostProcess()
            : this(new PostProcessAction())
        {
        }

        /// <summary>
        /// A rule that moves every file to a local folder.
        /// </summary>
        public PostProcess(string localMovePath)
            : this(new PostProcessAction(localMovePath))
        {
        }

        /// <summary>
        /// A rule that applies the action to every file, as a single action did before rules
        /// existed.
        /// </summary>
        public PostProcess(PostProcessAction action)
        {
            Action = action;
            Filter = new PostProcessFilter();
        }

        public PostProcess(SerializationInfo info, StreamingContext context)
            : this()
        {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
        }

        public PostProcessAction Action { get; set; }

        public PostProcessFilter Filter { get; set; }

        /// <summary>
        /// The list holding this rule; set by the list itself.
        /// </summary>
        [XmlIgnore]
        public PostProcesses Owner { get; set; }

        /// <summary>
        /// Position of the rule in its list, which is its priority.
        /// </summary>
        public int Index { get; private set; }

        public string Info
        {
            get
            {
                string info = Filter + ": " + Action.ActionTitle;
                if (Action.ActionType == PostProcessActionType.MoveFile && Action.NewLocation != null)
                {
                    info += " -> " + Action.NewLocation.GetFriendlyFullPath();
                }
                return info;
            }
        }

        void PostProcesses.ISetIndex.SetIndex(int index)
        {
            Index = index;
        }

        /// <summary>
        /// Returns false without doing anything when the filter rejects the file.
        /// </summary>
        public bool DoAction(DestConnector srcCn, IFileID file)
        {
            if (!Filter.IsForFile(srcCn, file))
            {
                return false;
            }

            Action.ExecuteAction(srcCn, file);
            return true;
        }

        public override string ToString()
        {
            return Info;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }
    }
}
