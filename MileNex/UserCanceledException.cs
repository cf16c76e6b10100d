/*
 * Thrown to stop a run; the worker then reports the run as cancelled, with this exception as
 * Error.
 */
using System;

namespace MileNex
{
    public class UserCanceledException : Exception
    {
        public UserCanceledException(string reason)
            : base(reason)
        { }

        public UserCanceledException()
            : base("User canceled")
        {

        }
    }
}
