/*
 * User control listing log entries in a three-column details view: a type icon, the time, and the
 * message's first line. Assigning LogFile moves the LogAddedEntry subscription from the old log to
 * the new one and refills the list. New entries then arrive through that event, possibly on
 * another thread, and are appended on the UI thread. The list holds at most 100 rows, and the
 * oldest are dropped first. Clicking a row opens a frmInfo dialog with the full message, and a
 * right-click menu copies the selected rows' message text to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MileNex;
using MileNex.Logs;
using JallaVo.Properties;
using DorroTia;

namespace JallaVo.UI
{
    public class ucLogEntriesViewer : UserControl
    {
        #region Supporting Classes

        /// <summary>
        /// The row keeps its LogEntry so click handlers can reach the full message. Its subitems
        /// are empty text under the icon, the time as HH:mm:ss, and the message's first line.
        /// </summary>
        class LogEntryListViewItem : ListViewItem
        {
            LogEntry m_Entry;
            public LogEntryListViewItem(LogEntry entry, int imageIndex)
                : base(new string[] { String.Empty, entry.CreationDate.ToString("HH:mm:ss"), GetFirstLine(entry.Message) }, imageIndex)
            {
                m_Entry = entry;
            }

            public LogEntry Entry
            {
                get { return m_Entry; }
            }

            /// <summary>
            /// Example: "disk full\r\nretrying" splits into two parts and returns "disk full ...".
            /// The \r is removed because splitting on \n alone leaves it behind. A one-line message
            /// comes back unchanged, and null gives an empty string.
            /// </summary>
            static string GetFirstLine(string msg)
            {
                if (msg == null)
                {
                    return String.Empty;
                }

                String[] lines = msg.Split('\n');
                if (lines.Length > 1)
                {
                    return lines[0].Replace("\r",String.Empty) + " ...";
                }
                else
                {
                    return lines[0];
                }
            }
        }

        #endregion


        private ILog _LogFile;
        /// <summary>
        /// When true, assigning LogFile skips loading the log's existing entries. Changing this
        /// value does not reload the list.
        /// </summary>
        private bool _OnlyShowNewLogEntries;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lstViewMsgs;
        private System.Windows.Forms.ColumnHeader columnMsgType;
        private System.Windows.Forms.ColumnHeader columnMsgTime;
        private System.Windows.Forms.ColumnHeader columnMsg;
        private System.Windows.Forms.ContextMenu contextMnuItem;
        private System.Windows.Forms.MenuItem mnuItemCopy;
        private System.Windows.Forms.ToolTip tlpMessage;

        /// <summary>
        /// Lock object that serializes the event handler's dispatch of incoming entries.
        /// </summary>
        private object SyncAddingItems = new object();


        #region Constructors

        public ucLogEntriesViewer()
        {
            this.InitializeComponent();

            this.AttachImagesToImgList();
        }

        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILog LogFile
        {
            get
            {
                return this._LogFile;
            }
            set
            {
                // Unsubscribing from the old log stops it adding rows here after the switch, and
                // stops its event from keeping this control referenced.
                if (this._LogFile != null)
                {
                    this._LogFile.LogAddedEntry -= _LogFile_LogAddedEntry;
                }

                this._LogFile = value;

                if (this._LogFile != null)
                {
                    this._LogFile.LogAddedEntry += new EventHandler<LogEntryAddedEventArgs>(_LogFile_LogAddedEntry);
                }

                // Runs on every assignment, including null or the same log, so reassigning the
                // current log clears and reloads the list.
                this.OnLogFileChanged();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OnlyShowNewLogEntries
        {
            get
            {
                return this._OnlyShowNewLogEntries;
            }
            set
            {
                this._OnlyShowNewLogEntries = value;
            }
        }

        #endregion


        /// <summary>
        /// Each icon is redrawn into a 16x16 bitmap filled with the list's background color, so
        /// transparent pixels take that color. Adding in the order information, warning, error
        /// gives the indexes 0, 1 and 2 that GetImageIndexForLogEntry returns.
        /// </summary>
        void AttachImagesToImgList()
        {
            // Passing components ties the image list's disposal to this control's container.
            ImageList imageList = new ImageList(this.components);

            Image[] imgs = new Image[3] { Resources.information, Resources.warning, Resources.error };
            Rectangle srcRect = new Rectangle(0, 0, 16, 16);
            foreach (Image img in imgs)
            {
                Bitmap bmp = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(this.lstViewMsgs.BackColor);
                    g.DrawImage(img, srcRect);
                }
                imageList.Images.Add(bmp);
            }

            this.lstViewMsgs.SmallImageList = imageList;
        }

        /// <summary>
        /// Every message type other than Information and Warning gets index 2, the error icon.
        /// </summary>
        int GetImageIndexForLogEntry(LogEntry logEntry)
        {
            if (logEntry.MessageType == MessageType.Information)
            {
                return 0;
            }
            else if (logEntry.MessageType == MessageType.Warning)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        ListViewItem CreateListViewItemForLogEntry(LogEntry logEntry)
        {
            return new LogEntryListViewItem(logEntry, GetImageIndexForLogEntry(logEntry));
        }

        const int MAX_ITEMS_TO_SHOW = 100;

        void AddLogEntry(LogEntry logEntry)
        {
            if (this.lstViewMsgs.Items != null)
            {
                // Rows are removed from the front until fewer than 100 remain, so there are at
                // most 100 after the add. With 100 rows, the oldest is removed and the new entry
                // becomes the 100th.
                while (this.lstViewMsgs.Items.Count >= MAX_ITEMS_TO_SHOW)
                {
                    this.lstViewMsgs.Items.RemoveAt(0);
                }
            }

            ListViewItem itemToAdd = CreateListViewItemForLogEntry(logEntry);

            // EnsureVisible scrolls the list so that the newest row is shown.
            this.lstViewMsgs.Items.Add(itemToAdd).EnsureVisible();
        }

        void OnLogFileChanged()
        {
            this.lstViewMsgs.Items.Clear();

            // Only a concrete Log is enumerated for its existing entries. Any other ILog starts
            // with an empty list that fills only from events.
            Log logFile = this.LogFile as Log;

            if (logFile != null)
            {
                if (!this.OnlyShowNewLogEntries)
                {
                    foreach (LogEntry logEntry in logFile)
                    {
                        AddLogEntry(logEntry);
                    }
                }
            }
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);


            //---------------------
            // resize the widths of columns so that the control fits correctly
            //---------------------
            int totalColWidths = 0;
            foreach (ColumnHeader colHeader in this.lstViewMsgs.Columns)
            {
                totalColWidths = totalColWidths + colHeader.Width;
            }
            // The columns are fitted to the list's client width minus 18 pixels.
            int remainingWidth = this.lstViewMsgs.ClientSize.Width - 18;

            // Only the message column absorbs the difference. With widths 20, 60 and 300 (380 in
            // total) and a client width of 418, the remaining width is 400, so the message column
            // becomes 320 and the columns total 400.
            this.columnMsg.Width = this.columnMsg.Width + remainingWidth - totalColWidths;
        }

        /// <summary>
        /// A single click is handled like a double click, so one click is enough to open the
        /// details dialog.
        /// </summary>
        private void lstViewMsgs_MouseClick(object sender, MouseEventArgs e)
        {
            lstViewMsgs_MouseDoubleClick(sender, e);
        }
        private void lstViewMsgs_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The hit test uses the current cursor position converted to list coordinates, not the
            // event's arguments.
            Point ptInCoordSys = this.lstViewMsgs.PointToClient(Control.MousePosition);

            LogEntryListViewItem itemToShow = lstViewMsgs.GetItemAt(ptInCoordSys.X, ptInCoordSys.Y) as LogEntryListViewItem;
            // Clicks on empty space hit no row and do nothing.
            if (itemToShow == null)
            {
                return;
            }

            // The dialog is modal, and the using block disposes it once ShowDialog returns.
            using (frmInfo infoFrm = new frmInfo(String.Empty, String.Empty))
            {
                // The title combines the message column's header text with the entry's short date.
                infoFrm.Title = String.Format("{0}: {1}", this.columnMsg.Text, itemToShow.Entry.CreationDate.ToShortDateString());
                infoFrm.Info = itemToShow.Entry.Message;

                infoFrm.ShowDialog();
            }
        }

        private void lstViewMsgs_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void lstViewMsgs_MouseLeave(object sender, EventArgs e)
        {
        }

        void _LogFile_LogAddedEntry(object sender, LogEntryAddedEventArgs e)
        {
            // The event can still fire while the control is being torn down, and touching it then
            // would fail.
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }

            // Any exception thrown while dispatching or adding is swallowed and the entry is
            // dropped, so nothing propagates back to the code raising the event.
            try
            {
                lock (this.SyncAddingItems)
                {
                    // Entries can arrive on a non-UI thread. BeginInvoke queues the add on the UI
                    // thread without waiting for it, so the lock is never held while the UI thread
                    // may need it.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(delegate()
                        {
                            // The check is repeated because the control may be disposed between
                            // queuing this delegate and running it.
                            if (!this.IsDisposed && !this.Disposing)
                            {
                                AddLogEntry(e.LogEntry);
                            }
                        }));
                    }
                    else
                    {
                        AddLogEntry(e.LogEntry);
                    }
                }
            }
            catch { }
        }

        private void lstViewMsgs_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A right-click on a row shows the copy menu at the cursor. Any other click, or a click
        /// off a row, shows nothing.
        /// </summary>
        private void lstViewMsgs_MouseDown(object sender, MouseEventArgs e)
        {
            Point ptInCoordSys = this.lstViewMsgs.PointToClient(Control.MousePosition);

            if (!(lstViewMsgs.GetItemAt(ptInCoordSys.X, ptInCoordSys.Y) is LogEntryListViewItem))
            {
                return;
            }


            if (Control.MouseButtons == MouseButtons.Right)
            {
                this.contextMnuItem.Show(this.lstViewMsgs, ptInCoordSys);
            }
        }

        private void mnuItemCopy_Click(object sender, EventArgs e)
        {
            if (this.lstViewMsgs.SelectedItems.Count > 0)
            {
                StringBuilder textToCopyToClipboard = new StringBuilder();
                // The message-column text of each selected row is joined without separators. This
                // holds only each message's first line, not the full message.
                for (int i = 0; i < this.lstViewMsgs.SelectedItems.Count; i++)
                {
                    ListViewItem item = this.lstViewMsgs.SelectedItems[i];
                    if (item.SubItems.Count >= 2)
                    {
                        textToCopyToClipboard.Append(item.SubItems[2].Text);
                    }
                }
                // Passing true keeps the text on the clipboard after the application exits.
                Clipboard.SetDataObject(textToCopyToClipboard.ToString(), true);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Setting LogFile to null unsubscribes from the log's event and clears the rows before
            // the container and its image list are disposed.
            if (disposing && !this.IsDisposed)
            {
                LogFile = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucLogEntriesViewer));
            this.lstViewMsgs = new System.Windows.Forms.ListView();
            this.columnMsgType = new System.Windows.Forms.ColumnHeader();
            this.columnMsgTime = new System.Windows.Forms.ColumnHeader();
            this.columnMsg = new System.Windows.Forms.ColumnHeader();
            this.contextMnuItem = new System.Windows.Forms.ContextMenu();
            this.mnuItemCopy = new System.Windows.Forms.MenuItem();
            this.tlpMessage = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // lstViewMsgs
            //
            this.lstViewMsgs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstViewMsgs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnMsgType,
            this.columnMsgTime,
            this.columnMsg});
            resources.ApplyResources(this.lstViewMsgs, "lstViewMsgs");
            this.lstViewMsgs.FullRowSelect = true;
            this.lstViewMsgs.GridLines = true;
            this.lstViewMsgs.Name = "lstViewMsgs";
            this.lstViewMsgs.UseCompatibleStateImageBehavior = false;
            this.lstViewMsgs.View = System.Windows.Forms.View.Details;
            this.lstViewMsgs.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstViewMsgs_MouseDoubleClick);
            this.lstViewMsgs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstViewMsgs_MouseClick);
            this.lstViewMsgs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstViewMsgs_MouseMove);
            this.lstViewMsgs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstViewMsgs_MouseDown);
            this.lstViewMsgs.MouseHover += new System.EventHandler(this.lstViewMsgs_MouseHover);
            this.lstViewMsgs.MouseLeave += new System.EventHandler(this.lstViewMsgs_MouseLeave);
            //
            // columnMsgType
            //
            resources.ApplyResources(this.columnMsgType, "columnMsgType");
            //
            // columnMsgTime
            //
            resources.ApplyResources(this.columnMsgTime, "columnMsgTime");
            //
            // columnMsg
            //
            resources.ApplyResources(this.columnMsg, "columnMsg");
            //
            // contextMnuItem
            //
            this.contextMnuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuItemCopy});
            //
            // mnuItemCopy
            //
            this.mnuItemCopy.Index = 0;
            resources.ApplyResources(this.mnuItemCopy, "mnuItemCopy");
            this.mnuItemCopy.Click += new System.EventHandler(this.mnuItemCopy_Click);
            //
            // tlpMessage
            //
            this.tlpMessage.AutoPopDelay = 50000;
            this.tlpMessage.InitialDelay = 500;
            this.tlpMessage.IsBalloon = true;
            this.tlpMessage.ReshowDelay = 100;
            this.tlpMessage.ShowAlways = true;
            //
            // ucLogEntriesViewer
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstViewMsgs);
            this.Name = "LogEntriesViewer";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
