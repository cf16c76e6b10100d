using System.Windows.Forms;

namespace JallaVo.UI
{
    /// <summary>
    /// Base of the program's forms. Validating handlers report the control that failed through
    /// SetLastInvalidControl, and the form moves the focus back to it with FocusLastInvalidControl.
    /// </summary>
    public class frmBase : Form
    {
        private static Control s_LastInvalidControl;

        public frmBase()
        {
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Remembers the control whose validation failed last.
        /// </summary>
        public static void SetLastInvalidControl(Control ctrl)
        {
            s_LastInvalidControl = ctrl;
        }

        /// <summary>
        /// Focuses the control that last failed validation, when it belongs to this form; the tab
        /// pages holding it are brought to the front first.
        /// </summary>
        public void FocusLastInvalidControl()
        {
            Control ctrl = s_LastInvalidControl;
            s_LastInvalidControl = null;

            if (ctrl == null || ctrl.IsDisposed || ctrl.FindForm() != this)
                return;

            for (Control c = ctrl; c != null && c != this; c = c.Parent)
            {
                TabPage page = c as TabPage;
                if (page != null && page.Parent is TabControl)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
            }

            ctrl.Focus();
        }
    }
}
