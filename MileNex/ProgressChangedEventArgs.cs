/*
 * Progress event arguments that keep a whole ProgressInfo alongside the framework percentage; the
 * generic form also types the user state by hiding the base properties.
 */
using System.ComponentModel;

namespace MileNex
{
    public class ProgressInfoChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// The base percentage is read from pi, so a null pi throws here.
        /// </summary>
        protected ProgressInfoChangedEventArgs(ProgressInfo pi, object userState)
            : base(pi.Percentage, userState)
        {
            this.Info = pi;
        }

        public ProgressInfoChangedEventArgs(ProgressInfo pi)
            : this(pi, null)
        { }

        public ProgressInfo Info { get; private set; }
    }

    /// <summary>
    /// ProgressChangedEventArgs
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class ProgressChangedEventArgs<T> : ProgressInfoChangedEventArgs
    {
        public ProgressChangedEventArgs(int progressPercentage, T userState)
            : base(new ProgressInfo(100, progressPercentage), userState)
        {
            // The base constructor already built the ProgressInfo, so it is reused: 40 gives
            // ProgressInfo(100, 40) with Percentage 40.
            this.Info = base.Info;
            this.UserState = userState;
        }

        public ProgressChangedEventArgs(ProgressInfo info, T userState)
            : base(info, userState)
        {
            this.Info = info;
            this.UserState = userState;
        }

        public new ProgressInfo Info { get; private set; }

        public new T UserState { get; private set; }
    }
}
