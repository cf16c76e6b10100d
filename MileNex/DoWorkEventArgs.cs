/*
 * Carries the typed argument and result of one run, plus the worker's ProgressObserver so DoWork
 * handlers can see cancel requests; the worker reads this typed Result.
 */
using System.ComponentModel;

namespace MileNex
{
    public sealed class DoWorkEventArgs<TArgument, TResult> : DoWorkEventArgs
    {
        public DoWorkEventArgs(ProgressObserver po, TArgument argument)
            : base(argument)
        {
            Argument = argument;
            this.ProgressObserver = po;
        }

        public ProgressObserver ProgressObserver { get; private set; }

        public TArgument Argument { get; private set; }

        /// <summary>
        /// The worker result
        /// </summary>
        public TResult Result { get; set; }
    }
}
