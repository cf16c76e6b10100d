using System;

namespace MileNex
{
    /// <summary>
    /// Handed to work code so it can report progress and see a cancel request.
    /// </summary>
    public class ProgressObserver
    {
        private readonly ProgressInfo _Info = new ProgressInfo();

        public event EventHandler<ProgressInfoChangedEventArgs> Progress;

        public bool CancelRequested { get; set; }

        /// <summary>
        /// Sets the info text and, when increment is true, advances the progress by one before
        /// raising Progress.
        /// </summary>
        public void NotifyProgress(string info, bool increment)
        {
            _Info.Info = info;
            if (increment)
                _Info.Progress++;

            var handler = Progress;
            if (handler != null)
                handler(this, new ProgressInfoChangedEventArgs(_Info));
        }
    }
}
