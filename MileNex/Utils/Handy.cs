using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MileNex.Utils
{
    /// <summary>
    /// static utils class for anything in general
    /// </summary>
    public class Handy
    {
        /// <summary>
        /// Method to retrieve the current method execution path
        /// </summary>
        /// <returns></returns>
        public static List<string> GetStack()
        {
            // Entries run from the innermost frame outward as "Type -> Method".
            List<string> retVal = new List<string>();
            //Init 
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            //Get stack
            System.Diagnostics.StackFrame stackFrame = null;
            System.Reflection.MethodBase method = null;
            int frameCount = 0;
            string typeName;
            do
            {
                //Get first
                stackFrame = stackTrace.GetFrame(frameCount);
                method = stackFrame.GetMethod();
                typeName = method.ReflectedType.FullName;
                frameCount += 1;
            } while (typeName.EndsWith("Helpers"));
            // GetFrame returns null past the last frame, which ends this loop.
            do
            {
                method = stackFrame.GetMethod();
                //Get object type
                if (method.ReflectedType != null)
                {
                    typeName = method.ReflectedType.FullName;
                }
                else typeName = string.Empty;
                // Frames without a ReflectedType get an empty type name.
                retVal.Add(typeName + " -> " + method.Name);
                //Get next
                stackFrame = stackTrace.GetFrame(frameCount);
                frameCount += 1;
            } while (stackFrame != null);
            return retVal;
        }

        /// <summary>
        /// /// Find the currently active control on the passed in ControlCollectionControl.
        /// 
        /// Note ActiveControl only returns the 'Top' most ActiveControl that means
        /// If a Form has a UserControl active that UserControl is returned 
        /// even if another control is focused inside of the UserControl.
        /// 
        /// To retrieve the 'Deepest' active control all the way down the
        /// log tree use this method.
        /// </summary>
        /// <param name="ctrl">Optional Parent control to return child from</param>
        /// <returns></returns>

        public static Control FindActiveControl(Control ctrl)
        {
            // Walks down the ActiveControl chain, for example Form, then UserControl, then TextBox
            // returns the TextBox. The result is null when a container has no active control, and
            // a non-container argument is returned unchanged.
            ContainerControl container = ctrl as ContainerControl;
            while (container != null)
            {
                ctrl = container.ActiveControl;
                container = ctrl as ContainerControl;
            }
            return ctrl;
        }
    }
}
