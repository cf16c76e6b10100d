/*
 * Decides by file name whether a post-process applies to a file. AllFiles matches every file. Mask
 * turns the wildcard string into a regular expression first, and every other type uses
 * FilterString as a regular expression itself. Properties are stored and restored through the
 * serialization surrogate.
 */
using System;
using System.Runtime.Serialization;

using System.Windows.Forms;


using System.Security.Permissions;
using System.Xml.Serialization;
using MileNex.Serialization;
using System.Text.RegularExpressions;
using DorroTia;

namespace JallaVo.Logic {
    #region PostProcessFilter

    [Serializable]
    public class PostProcessFilter : ISerializable {
        #region Variables

        private PostProcessFilterType _FilterType;
        private string _FilterString;

        #endregion

        #region Properties

        public PostProcessFilterType FilterType {
            get { return _FilterType; }
            set { _FilterType = value; }
        }

        public string FilterString {
            get { return _FilterString; }
            set { _FilterString = value; }
        }
        #endregion

        #region Ctor
        public PostProcessFilter() {
            FilterType = PostProcessFilterType.AllFiles;
        }

        public PostProcessFilter(SerializationInfo info, StreamingContext context) {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
        }

        #endregion

        #region Methods
        /// <summary>
        /// A null FilterString with the Mask or regex type ends in an exception, not a false
        /// result.
        /// </summary>
        public bool IsForFile(DestConnector srcCn, IFileID file) {
            if (FilterType == PostProcessFilterType.AllFiles) {
                return true;
            }
            else if (FilterType == PostProcessFilterType.Mask) {
                string test = DestConnector.ConvertMaskToFilter(FilterString);
                // Regex.IsMatch also succeeds on a match anywhere in the name unless the pattern
                // is anchored.
                return Regex.IsMatch(file.Name, test);
            }
            //Regex
            else {
                return Regex.IsMatch(file.Name, FilterString);
            }
        }
        /// <summary>
        /// Shows the raw pattern for Mask and regex filters.
        /// </summary>
        public override string ToString() {
            if (FilterType == PostProcessFilterType.AllFiles) {
                return "All files";
            }
            else {
                return FilterString;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }
        #endregion
    }
    #endregion
}
