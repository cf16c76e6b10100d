using System;

namespace MileNex
{
    /// <summary>
    /// Contains progress information
    /// </summary>
    public class ProgressInfo
    {
        private TimeSpan? _TimeRemaning;
        private DateTime _StartTime;

        /// <summary>
        /// Copies the bounds, progress and Info. The start time and the remaining estimate restart.
        /// </summary>
        public ProgressInfo(ProgressInfo original)
            : this(original._MaxProgress, original._Progress)
        {
            this.Info = original._Info;
        }

        public ProgressInfo()
            : this(100, 0)
        {
        }

        private int _Progress = 0;
        private int _MaxProgress = 0;
        private string _Info = String.Empty;
        public ProgressInfo(int upperBounds, int progress)
        {
            UpperBounds = upperBounds;
            Progress = progress;
        }

        /// <summary>
        /// The current progress
        /// </summary>
        public int Progress
        {
            get
            {
                return _Progress;
            }
            set
            {
                // Clamped only from above, so negative values are stored, but Percentage floors
                // them at 0.
                _Progress = Math.Min(value, UpperBounds);
                CalculatePercentage();
            }
        }

        /// <summary>
        /// The current progress in percents
        /// </summary>
        public int Percentage { get; private set; }

        /// <summary>
        /// The maximum progress value
        /// </summary>
        public int UpperBounds
        {
            get
            {
                return _MaxProgress;
            }
            set
            {
                // Resetting to the same bound keeps the timer. A new bound restarts the time
                // estimate.
                if (UpperBounds == value)
                    return;
                // Set before the bound changes, because CalculatePercentage below measures elapsed
                // time from _StartTime.
                _StartTime = DateTime.Now;
                _TimeRemaning = null;
                _MaxProgress = value;
                CalculatePercentage();
            }
        }

        /// <summary>
        /// Remaining progress to complete it
        /// </summary>
        public int Remaining
        {
            get
            {
                return UpperBounds - Progress;
            }
        }

        /// <summary>
        /// The information about progress in format of one of format strings
        /// anchors {0} and {1} will be replaced with Progress and UpperBounds
        /// </summary>
        public string Info
        {
            get
            {
                return _Info;
            }
            set
            {
                _Info = value;
            }
        }

        /// <summary>
        /// Time remaning value
        /// </summary>
        public TimeSpan? TimeRemaning
        {
            get
            {
                return _TimeRemaning;
            }
        }

        /// <summary>
        /// Info with replaced anchors {0} and {1}
        /// </summary>
        public string FormatedInfo
        {
            get
            {
                // A null Info formats as an empty string. A bad placeholder such as {2} throws
                // FormatException.
                return string.Format(this.Info??string.Empty, Progress, UpperBounds);
            }
        }

        /// <summary>
        /// Determines if the progress is the part of a bigger one
        /// </summary>
        public bool IsSubProcess { get; set; }

        private void CalculatePercentage()
        {
            if (UpperBounds == 0)
            {
                Percentage = 0;
            }
            else
            {
                // Decimal math avoids truncating integer division, e.g. 1 of 3 gives 33.
                int perc = (int)((decimal)Progress / (decimal)UpperBounds * 100);
                if (perc < 0) perc = 0;
                else if (perc > 100) perc = 100;
                this.Percentage = perc;
                // Below 2% the estimate is too noisy, so the previous value, or null, is kept.
                if (this.Percentage < 2) return;
                // Elapsed time per percent times the percent left, e.g. 10 s at 25% gives 30 s
                // remaining.
                _TimeRemaning = new TimeSpan((long)((DateTime.Now - _StartTime).Ticks /
                                               (float)this.Percentage) * (100 - this.Percentage));
            }
        }
    }
}
