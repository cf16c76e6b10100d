/*
 * Completion arguments with a typed Result; unlike the base Result, which throws when Error is set
 * or the run was cancelled, this property returns the stored value.
 */
using System;
using System.ComponentModel;

namespace MileNex
{
    /// <summary>
    /// RunWorkerCompletedEventArgs
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class RunWorkerCompletedEventArgs<T> : RunWorkerCompletedEventArgs
    {
        public RunWorkerCompletedEventArgs(T result, Exception error, bool cancelled)
            : base(result, error, cancelled)
        {
            this.Result = result;
        }

        public new T Result { get; private set; }
    }
}
