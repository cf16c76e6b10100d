using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace JallaVo.Logic{   

    // Easy access to the Win32 Common Controls....
    // You can add whatever else you want. The DllImport syntax is easy.
	public class DragHelper : IDisposable
	{

		#region Win32 Functions

        // Standard Win32 functions to do the drag/move operations of an imagelist
        // EXTERN_DLL_EXPORT BOOL WINAPI ImageList_BeginDrag(HIMAGELIST himlTrack, int iTrack, int dxHotspot, int dyHotspot);
        [DllImport("comctl32.dll")] public static extern bool InitCommonControls();
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

        // EXTERN_DLL_EXPORT BOOL WINAPI ImageList_DragMove(int x, int y);
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragMove(int x, int y);

        // EXTERN_DLL_EXPORT void WINAPI ImageList_EndDrag();
        [DllImport("comctl32.dll")]
        public static extern void ImageList_EndDrag();

        // EXTERN_DLL_EXPORT BOOL WINAPI ImageList_DragEnter(HWND hwndLock, int x, int y);
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

        // EXTERN_DLL_EXPORT BOOL WINAPI ImageList_DragLeave(HWND hwndLock);
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragLeave(IntPtr hwndLock);

        // EXTERN_DLL_EXPORT BOOL WINAPI ImageList_DragShowNolock(BOOL fShow);
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragShowNolock(bool fShow);

		#endregion

        // This is the drop event handler that the user application can handle to 
        // take action on the actual drop of the dragged node. Note that a reference 
        // to the current drag node is available in the DragHelper.DragNode property
        public event DragEventHandler HandleDrop;

		/// <summary>
		/// The tree being watched; setting it through the TreeView property moves every drag
		/// handler over, so always assign via the property.
		/// </summary>
		private TreeView m_TV;
		/// <summary>
		/// Node picked up in StartDragging; cleared after a drop so a later DragOver has no stale
		/// source to compare against.
		/// </summary>
		private TreeNode m_DragNode = null;
		/// <summary>
		/// Last node hovered in DragOver, kept so selection only changes when the pointer moves
		/// onto a different node.
		/// </summary>
		private TreeNode m_TempNode = null;
        private ImageList m_ImgLst;
        private Timer m_ScrollTmr;
		// False where comctl32 is missing (Mono): nodes are then dragged without the drag image.
		private static readonly bool s_DragImage;

		/// <summary>
		/// Runs once per process before any instance, so the common controls are loaded before the
		/// first ImageList_ call.
		/// </summary>
		static DragHelper()
		{
			try { InitCommonControls(); s_DragImage = true; } catch (DllNotFoundException) { }
		}

		/// <summary>
		/// The timer is created disabled and only runs between DragEnter and DragLeave or DragDrop,
		/// checking every 200 ms whether to scroll.
		/// </summary>
		public DragHelper(TreeView tv)
		{
			m_ScrollTmr = new Timer();
			m_ScrollTmr.Tick += new EventHandler(ScrollTmr_Tick);
			m_ScrollTmr.Interval = 200;
			m_ImgLst = new ImageList();

			this.TreeView = tv;
		}

        // property for the treeview used
        public TreeView TreeView
        {
            get { return m_TV; }
            set
            {
                // Re-assigning the same tree returns early; without it the handlers would be
                // removed and added again for no reason.
                if (this.TreeView == value)
                    return;

                // Old handlers are removed before the field changes, since removal needs the old
                // reference; a null value just detaches.
                if (m_TV != null)
                {
                    m_TV.Disposed -= new EventHandler(TV_Disposed);
                    m_TV.DragOver -= new DragEventHandler(TreeView_DragOver);
                    m_TV.DragDrop -= new DragEventHandler(TreeView_DragDrop);
                    m_TV.DragEnter -= new DragEventHandler(TreeView_DragEnter);
                    m_TV.DragLeave -= new EventHandler(TreeView_DragLeave);
                    m_TV.GiveFeedback -= new GiveFeedbackEventHandler(TreeView_GiveFeedback);
                }

                m_TV = value;

                if (m_TV != null)
                {
                    m_TV.Disposed += new EventHandler(TV_Disposed);
                    m_TV.DragOver += new DragEventHandler(TreeView_DragOver);
                    m_TV.DragDrop += new DragEventHandler(TreeView_DragDrop);
                    m_TV.DragEnter += new DragEventHandler(TreeView_DragEnter);
                    m_TV.DragLeave += new EventHandler(TreeView_DragLeave);
                    m_TV.GiveFeedback += new GiveFeedbackEventHandler(TreeView_GiveFeedback);
                }
            }
        }

		public TreeNode DragNode
		{
			get { return m_DragNode; }
		}

		// Call this function in the ItemDrag event. Pass in the current drag/move event args
		// to begin the drag
		public void StartDragging(ItemDragEventArgs e)
		{
			// Throws if the dragged item is not a TreeNode.
			m_DragNode = (TreeNode)e.Item;
			this.TreeView.SelectedNode = m_DragNode;

			m_ImgLst.Images.Clear();
			// Image is node width plus one indent wide, leaving room for the node icon drawn at x
			// 0 left of the text; an image list takes at most 256 pixels each way, so a longer
			// node is scaled down to that in the drag image.
			m_ImgLst.ImageSize = new System.Drawing.Size(Math.Min(m_DragNode.Bounds.Size.Width + this.TreeView.Indent, 256), Math.Min(m_DragNode.Bounds.Height, 256));

			// Create new bitmap
			// This bitmap will contain the tree node image to be dragged
			var bmp = new System.Drawing.Bitmap(m_DragNode.Bounds.Width + this.TreeView.Indent, m_DragNode.Bounds.Height);
			// The bitmap is also passed to DoDragDrop as the drag data, so it is disposed only
			// after the drag has ended.
			var gfx = System.Drawing.Graphics.FromImage(bmp);

			// Get node image if available; a node without an image of its own has index -1
			if (this.TreeView.ImageList != null && m_DragNode.ImageIndex >= 0 && TreeView.ImageList.Images.Count > m_DragNode.ImageIndex)
				gfx.DrawImage(this.TreeView.ImageList.Images[m_DragNode.ImageIndex], 0, 0);

			using (var brush = new SolidBrush(this.TreeView.ForeColor))
				gfx.DrawString(m_DragNode.Text, this.TreeView.Font, brush, this.TreeView.Indent, 1.0f);
			gfx.Dispose();

			m_ImgLst.Images.Add(bmp);

			// Get the cursor position, relative to the treeview
			Point cp = TreeView.PointToClient(Control.MousePosition);

			// Hotspot is the cursor offset inside the image; the indent is added because the image
			// starts one indent left of the node bounds. Example: cursor at x 50, indent 19, node
			// left 40 gives dragx 29.
			int dragx = cp.X + TreeView.Indent - m_DragNode.Bounds.Left;
			int dragy = cp.Y - m_DragNode.Bounds.Top;

			// Begin dragging image
			if (!s_DragImage || ImageList_BeginDrag(m_ImgLst.Handle, 0, dragx, dragy))
            {
				// Begin dragging
                this.TreeView.DoDragDrop(bmp, DragDropEffects.Move);

                // End dragging image
                if (s_DragImage) ImageList_EndDrag();
            }
			bmp.Dispose();
		}

		/// <summary>
		/// Runs repeatedly while over the tree; selects the hovered node and refuses drops onto the
		/// dragged node's descendants.
		/// </summary>
		private void TreeView_DragOver(object sender, DragEventArgs e)
		{
			// Compute where the mouse coordinates lie within the treeview
			// by converting the screen coordinates into treeview coordinates
			System.Drawing.Point formP = TreeView.PointToClient(new Point(e.X, e.Y));

            // show the drag image
			if (s_DragImage) ImageList_DragMove(formP.X - TreeView.Left, formP.Y - TreeView.Top);

			// get the node we're hovering over
            TreeNode node = TreeView.GetNodeAt(this.TreeView.PointToClient(new Point(e.X, e.Y)));

            // if the node exists, allow the drag/move
            if (node != null)
            {
                // Allow the drag operation
                e.Effect = DragDropEffects.Move;

                // if we're hovering over a new node...
                if (m_TempNode != node)
                {
                    // hide the drag image for a tick
                    if (s_DragImage) ImageList_DragShowNolock(false);

                    // adjust the current node and ensure it's visible
                    this.TreeView.SelectedNode = node;

                    // show the drag image again
                    if (s_DragImage) ImageList_DragShowNolock(true);

                    // save it for next time
                    m_TempNode = node;
                }

                // now determine whether or not we'll allow a drop
                // for now, don't allow drops for children of drag node.
                for (TreeNode tmp = node; tmp.Parent != null; tmp = tmp.Parent)
                {
                    // Walking up from the hovered node, meeting the drag node as a parent means
                    // the target is inside the subtree being moved, which would make the node its
                    // own ancestor.
                    if (tmp.Parent == m_DragNode)
                    {
                        // Indicate that drop is not allowed here
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
            else
            {
                // don't allow mouse to drop node here
                e.Effect = DragDropEffects.None;
            }
		}

        // This event is where we implement the user-defined drop handler
		private void TreeView_DragDrop(object sender, DragEventArgs e)
		{
			// hide the drag image
			if (s_DragImage) ImageList_DragLeave(TreeView.Handle);

			// get the node we're hovering over
			TreeNode node = TreeView.GetNodeAt(this.TreeView.PointToClient(new Point(e.X, e.Y)));

			// if we're allowed to drop, do nothing if we're into the same node
			// otherwise, call the user-defined drop event handler if the drop event is set; she'll take care of it
			 if (m_DragNode != node && this.HandleDrop != null)
                this.HandleDrop(this.TreeView, e);

			// reset the drag node
			m_DragNode = null;
			// Stops auto-scroll; DragLeave is not relied on to do it after a drop.
			m_ScrollTmr.Enabled = false;
		}

		/// <summary>
		/// Restarts the scroll timer each time the drag comes back over the tree.
		/// </summary>
		private void TreeView_DragEnter(object sender, DragEventArgs e)
		{
			// Compute the position of the drag image, convert to the client coordinates
            // of the treeview and show the drag image
            if (s_DragImage) ImageList_DragEnter(TreeView.Handle, e.X - TreeView.Left, e.Y - TreeView.Top);

            // reset the scroll timer
            m_ScrollTmr.Enabled = true;
		}

		private void TreeView_DragLeave(object sender, EventArgs e)
		{
			// hide the drag image
			if (s_DragImage) ImageList_DragLeave(TreeView.Handle);

			// disable the scroll timer
			m_ScrollTmr.Enabled = false;
		}

		// Show the custom cursor when a drag/move operation is in progress
		private void TreeView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// During a move the default drag cursors are turned off and the tree cursor is set to
			// the plain arrow.
			if (e.Effect == DragDropEffects.Move)
			{
				e.UseDefaultCursors = false;
				this.TreeView.Cursor = Cursors.Default;
			}
			else
				e.UseDefaultCursors = true;
		}

		// The timer is used to auto-scroll the treeview when the drop cursor
		// is at the extreme bottom or top of the visible portion of the treeview
		private void ScrollTmr_Tick(object sender, EventArgs e)
		{
			// Reads the live mouse position because a timer tick carries no coordinates.
			Point cp = TreeView.PointToClient(Control.MousePosition);

			TreeNode node = TreeView.GetNodeAt(cp.X, cp.Y);

			// No node under the pointer means nothing to scroll towards.
			if (node == null)
			    return;

			// determine whether we need to scroll up or down
			if (cp.Y < 30)
			{
				// Within 30 px of the top, reveal the previous visible node; the drag image is
				// hidden while repainting so it is not smeared into the redrawn tree.
				if (node.PrevVisibleNode != null)
				{
					node = node.PrevVisibleNode;
					// refresh the image
					if (s_DragImage) ImageList_DragShowNolock(false);
					node.EnsureVisible();
					TreeView.Refresh();
					if (s_DragImage) ImageList_DragShowNolock(true);
				}
			}
			else
			{
				// Same rule within 30 px of the bottom edge, measured against the control height.
				if (cp.Y > TreeView.Size.Height - 30)
				{
					if (node.NextVisibleNode != null)
					{
						node = node.NextVisibleNode;
						// refresh the image
						if (s_DragImage) ImageList_DragShowNolock(false);
						node.EnsureVisible();
						TreeView.Refresh();
						if (s_DragImage) ImageList_DragShowNolock(true);
					}
				}
			}
		}

		/// <summary>
		/// Disposing the tree disposes this helper too, so its timer cannot tick against a dead
		/// control.
		/// </summary>
		private void TV_Disposed(object sender, EventArgs e)
		{
			this.Dispose();
		}

		/// <summary>
		/// Detaching first removes the Disposed handler; the null checks let Dispose run more than
		/// once.
		/// </summary>
		public void Dispose()
		{
			// Dispose of the contained elements
			this.TreeView = null;

			if (m_ImgLst != null)
			{
				m_ImgLst.Dispose();
				m_ImgLst = null;
			}

			if (m_ScrollTmr != null)
			{
				m_ScrollTmr.Dispose();
				m_ScrollTmr = null;
			}
		}
	}
}
