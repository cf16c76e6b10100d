/*
 * Runs an action on an ISynchronizeInvoke target, passing the target itself, through a blocking
 * Invoke when called off its thread and directly otherwise.
 */
using System;
using System.ComponentModel;

namespace MileNex {

    public static class ISynchronizeInvokeExtensions {
        public static void InvokeEx<T>(this T @this, Action<T> action) where T : ISynchronizeInvoke {
            if (@this.InvokeRequired) {
                @this.Invoke(action, new object[] {@this});
            }
            else {
                action(@this);
            }
        }
    }
}
