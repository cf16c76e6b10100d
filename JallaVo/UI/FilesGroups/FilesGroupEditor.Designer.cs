namespace JallaVo.UI.FilesGroups
{
    partial class FilesGroupEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>

        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesGroupEditor));
            this.grpFilesGroup = new System.Windows.Forms.GroupBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.pnlProperties = new System.Windows.Forms.Panel();
            this.dgvHeaders = new System.Windows.Forms.DataGridView();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.clmnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnFileGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnSorting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnOptions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpFilesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHeaders)).BeginInit();
            this.SuspendLayout();
            // 
            // grpFilesGroup
            // 
            resources.ApplyResources(this.grpFilesGroup, "grpFilesGroup");
            this.grpFilesGroup.Controls.Add(this.btnHelp);
            this.grpFilesGroup.Controls.Add(this.btnUp);
            this.grpFilesGroup.Controls.Add(this.btnDown);
            this.grpFilesGroup.Controls.Add(this.pnlProperties);
            this.grpFilesGroup.Controls.Add(this.dgvHeaders);
            this.grpFilesGroup.Controls.Add(this.btnClear);
            this.grpFilesGroup.Controls.Add(this.btnRemove);
            this.grpFilesGroup.Controls.Add(this.btnAdd);
            this.grpFilesGroup.Controls.Add(this.lblInfo);
            this.grpFilesGroup.Name = "grpFilesGroup";
            this.grpFilesGroup.TabStop = false;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.Image = global::JallaVo.Properties.Resources.help;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Image = global::JallaVo.Properties.Resources.arrow_up_blue;
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Image = global::JallaVo.Properties.Resources.arrow_down_blue;
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // pnlProperties
            // 
            resources.ApplyResources(this.pnlProperties, "pnlProperties");
            this.pnlProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.pnlProperties_ControlAdded);
            this.pnlProperties.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.pnlProperties_ControlRemoved);
            // 
            // dgvHeaders
            // 
            resources.ApplyResources(this.dgvHeaders, "dgvHeaders");
            this.dgvHeaders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHeaders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnId,
            this.clmnFileName,
            this.clmnFileGroup,
            this.clmnSorting,
            this.clmnOptions});
            this.dgvHeaders.Name = "dgvHeaders";
            this.dgvHeaders.RowHeadersVisible = false;
            this.dgvHeaders.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvHeaders.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvHeaders_ColumnWidthChanged);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Image = global::JallaVo.Properties.Resources.delete;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Image = global::JallaVo.Properties.Resources.add;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // clmnId
            // 
            this.clmnId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmnId.FillWeight = 30F;
            this.clmnId.Frozen = true;
            resources.ApplyResources(this.clmnId, "clmnId");
            this.clmnId.Name = "clmnId";
            this.clmnId.ReadOnly = true;
            this.clmnId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmnId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmnFileName
            // 
            this.clmnFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmnFileName.FillWeight = 35F;
            resources.ApplyResources(this.clmnFileName, "clmnFileName");
            this.clmnFileName.Name = "clmnFileName";
            this.clmnFileName.ReadOnly = true;
            this.clmnFileName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmnFileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmnFileGroup
            // 
            this.clmnFileGroup.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmnFileGroup.FillWeight = 35F;
            resources.ApplyResources(this.clmnFileGroup, "clmnFileGroup");
            this.clmnFileGroup.Name = "clmnFileGroup";
            this.clmnFileGroup.ReadOnly = true;
            this.clmnFileGroup.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmnFileGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmnSorting
            // 
            this.clmnSorting.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmnSorting.FillWeight = 30F;
            resources.ApplyResources(this.clmnSorting, "clmnSorting");
            this.clmnSorting.Name = "clmnSorting";
            this.clmnSorting.ReadOnly = true;
            this.clmnSorting.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmnSorting.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmnOptions
            // 
            this.clmnOptions.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.clmnOptions, "clmnOptions");
            this.clmnOptions.Name = "clmnOptions";
            this.clmnOptions.ReadOnly = true;
            this.clmnOptions.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmnOptions.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FilesGroupEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpFilesGroup);
            this.Name = "FilesGroupEditor";
            this.grpFilesGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHeaders)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The group box holds the buttons, the column header grid and the scrolling panel of row
        /// glyphs.
        /// </summary>
        private System.Windows.Forms.GroupBox grpFilesGroup;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Panel pnlProperties;
        /// <summary>
        /// This grid only displays column headers; its column widths are read by GetColumnWidth so
        /// the rows can match them.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvHeaders;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// The header columns are read-only, not sortable and not resizable by the user. Id and
        /// Options keep fixed widths, while the other columns share the remaining space by fill
        /// weight.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnId;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnFileGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnSorting;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnOptions;
    }
}
