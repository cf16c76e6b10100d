/*
 * Shows one file destination as a read-only location with an example path, and lets the user
 * change its type or settings. The type combo is filled from ConnectorManager's destination
 * plug-ins, filtered by usability, TypesToExclude and CustomTypesFilter. The entry whose
 * DestConnectorType equals the destination's DestinationTypeID is selected. Choosing another type
 * or pressing the button opens the plug-in's options control through EditDestination, and only a
 * successful save assigns FileDestination, which refreshes the view. While code changes the combo,
 * m_Showing keeps its handler from opening the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorroTia;
using FileProcessor.Infrastructure.SharedContracts;
using JallaVo.Connectors;
using JallaVo.Logic;
using MileNex;

using PluginEntry = System.Lazy<FileProcessor.Infrastructure.SharedContracts.IDestConnectorPlugin, FileProcessor.Infrastructure.SharedContracts.IDestConnectorPluginMetadata>;

namespace JallaVo.UI.FileDestinationOptions
{
    /// <summary>
    /// Shows a file destination and lets the user pick its type among the connector plug-ins and
    /// edit it with the plug-in's options control in frmFileDestinationOptions. Edits are made on a
    /// copy; FileDestination changes only when the options dialog ends with OK.
    /// </summary>
    public class FileDestinationChanger : UserControl
    {
        /// <summary>
        /// The editor is given a copy or a new destination, never this object; it is replaced, not
        /// edited, when a save succeeds.
        /// </summary>
        private FileDestination m_FileDestination;
        private string m_TypesToExclude;
        private Func<IDestConnectorPluginMetadata, bool> m_CustomTypesFilter;
        private bool m_DestinationTypeVisible = true;
        private bool m_DestinationExampleVisible = true;
        /// <summary>
        /// Set while the type combo is filled from code, so its change handler stays quiet.
        /// </summary>
        private bool m_Showing;

        private Label lblType;
        private ComboBox cmbType;
        private Label lblLocation;
        private TextBox txtLocation;
        private Button btnChange;
        private Label lblExample;

        public FileDestinationChanger()
        {
            InitializeComponent();
            // The combo is filled once here; setting TypesToExclude or CustomTypesFilter later
            // refills it and reselects the current type.
            FillTypes();
        }

        #region Public Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FileDestination FileDestination
        {
            get { return m_FileDestination; }
            set
            {
                m_FileDestination = value;
                ShowFileDestination();
            }
        }

        [DefaultValue(true)]
        public bool DestinationTypeVisible
        {
            get { return m_DestinationTypeVisible; }
            set
            {
                m_DestinationTypeVisible = value;
                // Hiding a row moves the rows below it up.
                ArrangeRows();
            }
        }

        [DefaultValue(true)]
        public bool DestinationExampleVisible
        {
            get { return m_DestinationExampleVisible; }
            set
            {
                m_DestinationExampleVisible = value;
                ArrangeRows();
            }
        }

        /// <summary>
        /// Destination types (DestConnectorType names, separated by ',' or ';') that are not offered.
        /// </summary>
        [DefaultValue(null)]
        public string TypesToExclude
        {
            get { return m_TypesToExclude; }
            set
            {
                m_TypesToExclude = value;
                FillTypes();
            }
        }

        /// <summary>
        /// Extra filter on the offered plug-ins; null offers all.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IDestConnectorPluginMetadata, bool> CustomTypesFilter
        {
            get { return m_CustomTypesFilter; }
            set
            {
                m_CustomTypesFilter = value;
                FillTypes();
            }
        }

        #endregion

        #region Private Methods

        private bool IsTypeAllowed(IDestConnectorPluginMetadata metadata)
        {
            // Plug-ins marked unusable are never offered, whatever the filters say.
            if (!metadata.IsPluginUsable)
                return false;

            // Names are split on ',' and ';', trimmed and compared ignoring case, so " ftp ;
            // Email" excludes the types "FTP" and "email".
            if (!string.IsNullOrEmpty(TypesToExclude)
                && TypesToExclude.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Any(t => string.Equals(t.Trim(), metadata.DestConnectorType, StringComparison.OrdinalIgnoreCase)))
                return false;

            return CustomTypesFilter == null || CustomTypesFilter(metadata);
        }

        private void FillTypes()
        {
            // In the designer no plug-ins are queried, so the combo stays empty.
            if (this.IsRealDesignerMode())
                return;

            m_Showing = true;
            this.cmbType.Items.Clear();
            if (ConnectorManager.Instance.DestConnectorPlugins != null)
            {
                foreach (PluginEntry plugin in ConnectorManager.Instance.DestConnectorPlugins)
                {
                    if (IsTypeAllowed(plugin.Metadata))
                        this.cmbType.Items.Add(new ListItem(plugin.Value.Title, plugin));
                }
            }
            m_Showing = false;

            // Clearing the items dropped the selection, so the current destination's type is
            // selected again.
            SelectCurrentType();
        }

        private PluginEntry SelectedPlugin
        {
            get
            {
                ListItem li = this.cmbType.SelectedItem as ListItem;
                return (li == null) ? null : (PluginEntry)li.Value;
            }
        }

        /// <summary>
        /// The plug-in of the shown destination, also when its type is not offered in the list.
        /// </summary>
        private PluginEntry GetPluginOfDestination()
        {
            if (FileDestination == null || ConnectorManager.Instance.DestConnectorPlugins == null)
                return null;

            // This searches all plug-ins, not the combo items, so a destination of an excluded or
            // unusable type can still be edited with its own plug-in. Type IDs are compared
            // exactly, and the first match wins.
            return ConnectorManager.Instance.DestConnectorPlugins.FirstOrDefault(
                p => p.Metadata.DestConnectorType == FileDestination.DestinationTypeID);
        }

        private void SelectCurrentType()
        {
            m_Showing = true;
            // Clearing first means a destination whose type isn't listed shows no type instead of
            // the one selected before.
            this.cmbType.SelectedIndex = -1;
            if (FileDestination != null)
            {
                foreach (ListItem li in this.cmbType.Items)
                {
                    if (((PluginEntry)li.Value).Metadata.DestConnectorType == FileDestination.DestinationTypeID)
                    {
                        this.cmbType.SelectedItem = li;
                        break;
                    }
                }
            }
            m_Showing = false;
        }

        private void ShowFileDestination()
        {
            string path = string.Empty;
            string example = string.Empty;
            if (FileDestination != null)
            {
                // An incomplete destination (no folder or URL yet) has no path to show.
                try
                {
                    path = FileDestination.GetFriendlyFullPath();
                    // The example is the destination's identifier for a file named File.txt.
                    example = FileDestination.GetLocationIdentifier(new BasicFileID("File.txt")).ToString();
                }
                catch (Exception)
                {
                }
            }
            this.txtLocation.Text = path;
            this.lblExample.Text = string.IsNullOrEmpty(example) ? string.Empty : "Example: " + example;

            SelectCurrentType();
        }

        /// <summary>
        /// Places the visible rows under each other.
        /// </summary>
        private void ArrangeRows()
        {
            this.lblType.Visible = this.cmbType.Visible = DestinationTypeVisible;
            this.lblExample.Visible = DestinationExampleVisible;

            // The location row sits at y 27, below the type combo, or at 0 when the type row is
            // hidden. The label, button and example keep their offsets of +3, -1 and +25 from it.
            int y = DestinationTypeVisible ? 27 : 0;
            this.txtLocation.Top = y;
            this.lblLocation.Top = y + 3;
            this.btnChange.Top = y - 1;
            this.lblExample.Top = y + 25;
        }

        /// <summary>
        /// Opens the plug-in's options control on dst; on OK the saved destination becomes
        /// FileDestination. When the control can't save, its message is shown and FileDestination stays.
        /// </summary>
        private bool EditDestination(PluginEntry plugin, IFileDestination dst)
        {
            // The options control is created on dst and hosted in the dialog.
            IBaseFileDestinationCtrl ctrl = plugin.Value.CreateOptionsCtrl(dst);
            using (frmFileDestinationOptions frm = new frmFileDestinationOptions(ctrl))
            {
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return false;

                try
                {
                    // A throw from Save shows its message and keeps the previous FileDestination.
                    ctrl.Save();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, GlobalVariables.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Assigning through the property refreshes the location, the example and the type
                // combo.
                FileDestination = (FileDestination)ctrl.FileDestination;
                return true;
            }
        }

        #endregion

        #region UI Events

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Showing)
                return;

            PluginEntry plugin = SelectedPlugin;
            // Selecting the type the destination already has does nothing; only a different type
            // opens the editor.
            if (plugin == null || (FileDestination != null && plugin.Metadata.DestConnectorType == FileDestination.DestinationTypeID))
                return;

            // A new type starts from a new destination; cancelling its options keeps the old one.
            if (!EditDestination(plugin, plugin.Value.CreateNewDestination()))
                SelectCurrentType();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // The destination is edited with its own plug-in even when its type isn't offered,
            // working on a deep copy so that cancelling or a failed save leaves it unchanged.
            PluginEntry plugin = GetPluginOfDestination();
            if (plugin != null)
            {
                EditDestination(plugin, FileDestination.DeepCopy());
            }
            else if (SelectedPlugin != null)
            {
                // When there is no destination, or no plug-in matches it, a new destination of the
                // selected type is started.
                EditDestination(SelectedPlugin, SelectedPlugin.Value.CreateNewDestination());
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The location box is read-only and the type combo is a DropDownList, so both change only
        /// through the editor and the plug-in list.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblType = new Label();
            this.cmbType = new ComboBox();
            this.lblLocation = new Label();
            this.txtLocation = new TextBox();
            this.btnChange = new Button();
            this.lblExample = new Label();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(0, 3);
            this.lblType.Name = "lblType";
            this.lblType.Text = "Type:";
            // 
            // cmbType
            // 
            this.cmbType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Location = new Point(70, 0);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(330, 21);
            this.cmbType.TabIndex = 0;
            this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new Point(0, 30);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Text = "Location:";
            // 
            // txtLocation
            // 
            this.txtLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtLocation.Location = new Point(70, 27);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new Size(294, 20);
            this.txtLocation.TabIndex = 1;
            // 
            // btnChange
            // 
            this.btnChange.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnChange.Location = new Point(370, 26);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new Size(30, 22);
            this.btnChange.TabIndex = 2;
            this.btnChange.Text = "...";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new EventHandler(this.btnChange_Click);
            // 
            // lblExample
            // 
            this.lblExample.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblExample.AutoEllipsis = true;
            this.lblExample.ForeColor = SystemColors.GrayText;
            this.lblExample.Location = new Point(70, 52);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new Size(330, 15);
            // 
            // FileDestinationChanger
            // 
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.lblExample);
            this.Name = "FileDestinationChanger";
            this.Size = new Size(400, 70);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
