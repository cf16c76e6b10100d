using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MileNex.Interop;

namespace MileNex {

    public static class ControlExtensions {

        /// <summary>
        /// Executes Control-Actions either synchronously or asynchronously based
        /// on if the call is made from the callers thread or the UI thread.
        /// Purpose of this method is, to make GUI update calls easier to manage
        /// from asynchronous callbacks and events. There is no need to check,
        /// if an Invoke is needed, it can be called always safely, as we check
        /// internally.
        /// </summary>
        /// <param name="control">The Control instance the code should be executed on.</param>
        /// <param name="code">The method call to be executed on the UI thread.</param>
        public static void UIThread(this Control control, System.Action code) {
            // From another thread, BeginInvoke returns before code runs, so the caller cannot rely
            // on its effects right afterwards. On the UI thread, code runs inline.
            if (control.InvokeRequired) {
                control.BeginInvoke(code);
            }
            else code();
        }

        /// <summary>
        /// Executes Control-Actions synchronously on the UI thread, invoking
        /// if the call is made from another thread.
        /// Purpose of this method is, to make GUI update calls easier to manage
        /// from asynchronous callbacks and events. There is no need to check,
        /// if an Invoke is needed, it can be called always safely, as we check
        /// internally.
        /// </summary>
        /// <param name="control">The Control instance the code should be executed on.</param>
        /// <param name="code">The method call to be executed on the UI thread.</param>
        public static void UIThreadInvoke(this Control control, System.Action code) {
            // Blocks the calling thread until code has finished on the UI thread.
            if (control.InvokeRequired) {
                control.Invoke(code);
            }
            else code();
        }

        /// <summary>
        /// The bitmap covers the whole control, and the control paints into its device context. The
        /// Graphics is disposed before returning. The caller owns and disposes the bitmap.
        /// </summary>
        public static Bitmap CaptureImage(this Control control) {
            Bitmap result = new Bitmap(control.Width, control.Height);

            using (Graphics g = Graphics.FromImage(result)) {
                IntPtr hdc = g.GetHdc();
                // WM_PRINT with PRF_CLIENT | PRF_ERASEBKGND | PRF_CHILDREN
                User32.SendMessage(control.Handle, 791u, (uint)hdc.ToInt32(), 28u);
            }

            return result;
        }

        /// <summary>
        /// Recursively finds a parent control in the control hierarchy. If
        /// control isn't found null is returned.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="c"></param>
        /// <returns></returns>
        public static T FindParent<T>(this Control c) where T : Control {
            // The search starts at the parent, so c itself is never returned even when it is a T.
            // Subclasses of T also match.
            if (c == null)
                return null;
            if (c.Parent != null) {
                if (typeof (T).IsAssignableFrom(c.Parent.GetType()))
                    return (T) c.Parent;
                else
                    return FindParent<T>(c.Parent);
            }
            return null;
        }

        /// <summary>
        /// Checks the Control for hierarchical (ie. parents belong to a control) to
        /// see if they are in a designer.  Note, if checking a control on it's
        /// constructor, or prior to being drawn, it won't be able to return the
        /// correct answer, as it doesn't have a parent yet.  It's best to call this
        /// AFTER OnPaint() has already occurred.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsRealDesignerMode(this Control c) {
            // Checks run in order: license usage mode, then any Site in the parent chain, then the
            // process name. The last check returns true for every control running inside the
            // devenv process.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;

            for (var control = c; control != null; control = control.Parent)
                if (control.Site != null && control.Site.DesignMode)
                    return true;

            return Process.GetCurrentProcess().ProcessName == "devenv";

        }

        /// <summary>
        /// The cast to Control makes the call bind to the Control overload instead of calling
        /// itself.
        /// </summary>
        public static bool IsRealDesignerMode(this UserControl uc) {
            return ((Control) uc).IsRealDesignerMode();
        }

        /// <summary>
        /// Reads the private state field by reflection, so this depends on framework internals. It
        /// throws if the field is absent.
        /// </summary>
        public static bool GetVisibleState(this ToolStripItem c) {
            var itemState = typeof(ToolStripItem).GetField("state", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return (((System.Collections.Specialized.BitVector32)itemState.GetValue(c)).Data & 2) != 0;
        }
    }
}
