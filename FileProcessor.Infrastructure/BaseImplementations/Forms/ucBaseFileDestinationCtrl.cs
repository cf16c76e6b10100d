using System.ComponentModel;
using System.Windows.Forms;
using DorroTia;
using FileProcessor.Infrastructure.SharedContracts;

namespace FileProcessor.Infrastructure.BaseImplementations.Forms
{
    /// <summary>
    /// Base of the controls that edit the options of a file destination
    /// </summary>
    public class ucBaseFileDestinationCtrl : UserControl, IBaseFileDestinationCtrl
    {
        private IFileDestination m_FileDestination;

        /// <summary>
        /// Gets or sets the edited destination; setting it calls OnFileDestinationChanged
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFileDestination FileDestination
        {
            get { return m_FileDestination; }
            set
            {
                m_FileDestination = value;
                OnFileDestinationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the title shown for the options
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Shows the options of FileDestination
        /// </summary>
        protected virtual void OnFileDestinationChanged()
        {
        }

        /// <summary>
        /// Writes the edited options into FileDestination
        /// </summary>
        public virtual void Save()
        {
        }

        public Control GetControl()
        {
            return this;
        }
    }
}
