/*
 * Shows a Windows Forms file dialog on a new single-threaded apartment thread and blocks the
 * caller until it closes, so the dialog can be opened from threads that are not STA.
 */
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace MileNex.UIHelpers
{
    public static class STAFileDialogHelper
    {
        public class FileDialogState
        {
            public DialogResult Result
            {
                get;
                set;
            }
            public FileDialog Dialog
            {
                get;
                set;
            }
            public void ThreadProcShowDialog()
            {
                Result = Dialog.ShowDialog();
            }
        }

        public static DialogResult STAShowFileDialog(FileDialog dialog)
        {
            FileDialogState state = new FileDialogState();
            state.Dialog = dialog;
            Thread t = new Thread(new ThreadStart(state.ThreadProcShowDialog));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Join ensures the Result written by the worker thread is complete and visible here
            // before it is returned.
            t.Join();
            return state.Result;
        }
    }
}
