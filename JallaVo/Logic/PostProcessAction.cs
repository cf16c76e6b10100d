/*
 * Describes what happens to processed files. The file is moved to a destination, deleted from its
 * source connector, or left alone. The default is to move the file to a "Files" folder under the
 * local user folder. ExecuteAction carries out the chosen type on each given file, and a
 * serialization constructor restores the settings. A destination that cannot be read falls back to
 * the default.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using MileNex.Serialization;
using DorroTia;

namespace JallaVo.Logic
{
    #region PostProcessAction

    [Serializable]
    public class PostProcessAction : ISerializable
    {
        #region Properties

        public PostProcessActionType ActionType {
            get;
            set;
        }

        public IFileDestination NewLocation {
            get;
            set;
        }

        /// <summary>
        /// A display title for each type. Any type without a case of its own is shown as "Nothing".
        /// </summary>
        public string ActionTitle {
            get {
                switch (ActionType) {
                    case PostProcessActionType.MoveFile:
                        return "Move Action";
                    case PostProcessActionType.DeleteFile:
                        return "Delete Action";
                    case PostProcessActionType.Nothing:
                    default:
                        return "Nothing";
                }
            }
        }

        #endregion

        #region CTor
        /// <summary>
        /// New actions move files, by default into GlobalVariables.LocalUserFolder\Files.
        /// </summary>
        public PostProcessAction() {
            NewLocation = CreateDefaultDestination();
            ActionType = PostProcessActionType.MoveFile;
        }

        public PostProcessAction(string localMovePath) {
            NewLocation = new LocalFileDestination(localMovePath);

            ActionType = PostProcessActionType.MoveFile;
        }

        public PostProcessAction(SerializationInfo info, StreamingContext context)
            : this() {
            // NewLocation is cleared after this() sets the default. A null left after the property
            // restore then shows that no new-style value was stored.
            NewLocation = null;
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
            //For 1.1 < DLLs compatibility
            if (NewLocation == null) {
                // Falls back to an entry named "NewLocation" read as FileDestination. If that is
                // also absent, the default destination is used.
                SerializationInfoWrapper wr = new SerializationInfoWrapper(info);
                if (wr.HasValue("NewLocation")) {
                    NewLocation = wr.GetValue<FileDestination>("NewLocation");
                }
                if (NewLocation == null) {
                    NewLocation = CreateDefaultDestination();
                }
            }
        }

        #endregion

        #region PostProcessAction Members

        /// <summary>
        /// The Nothing type, and any other type without a case, does nothing. With no files, a move
        /// still opens and disposes the target connector.
        /// </summary>
        public void ExecuteAction(DestConnector srcCn, params IFileID[] files) {
            switch (ActionType) {
                case PostProcessActionType.MoveFile:
                    // The target connector is disposed after all files have moved, also when an
                    // exception stops the move midway.
                    using (var cn = CreateConnectorForMoving()) {
                        foreach (var file in files) {
                            // A copy of the id is passed by ref because CreateFile may change the
                            // reference. The file named by the original id is the one moved from
                            // srcCn.
                            var target = file;
                            srcCn.MoveTo(
                                file,
                                cn.CreateFile(ref target, default(WhatToDoWhenFileExist)));
                        }
                    }
                    break;
                case PostProcessActionType.DeleteFile:
                    foreach (var file in files) {
                        srcCn.DeleteFile(file);
                    }
                    break;
            }
        }

        /// <summary>
        /// A null NewLocation, for example one set through the property, falls back to the default
        /// local folder instead of throwing.
        /// </summary>
        private DestConnector CreateConnectorForMoving() {
            if (NewLocation == null) {
                return CreateDefaultDestination().CreateConnector(true);
            }

            return NewLocation.CreateConnector(true);
        }

        private FileDestination CreateDefaultDestination() {
            return new LocalFileDestination(Path.Combine(
                GlobalVariables.LocalUserFolder,
                "Files"));
        }
        #endregion

        public override string ToString()
        {
            return ActionTitle;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }
    }

    #endregion
}
