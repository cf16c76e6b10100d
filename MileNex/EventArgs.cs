/*
 * Carries the name, old value and new value of a changed item to event handlers. The cancelable
 * variant adds a Cancel flag that starts false and, once set to true, stays true.
 */
using System;

namespace MileNex
{
	public class UpdatedEventArgs : EventArgs
	{
        private string strName;
        private object objOldValue;
        private object objNewValue;

        public UpdatedEventArgs(string Name, object OldValue, object NewValue)
		{
			strName = Name;
			objOldValue = OldValue;
			objNewValue = NewValue;
		}

        public string Name
        {
            get { return strName; }
        }

        public object OldValue
        {
            get { return objOldValue; }
        }

        public object NewValue
        {
            get { return objNewValue; }
        }

    }


	public class UpdatingEventArgs : UpdatedEventArgs
	{
        private bool blnCancel;

        public UpdatingEventArgs(string Name, object OldValue, object NewValue) : base(Name, OldValue, NewValue)
		{
			blnCancel = false;
		}

        /// <summary>
        /// Both accessors lock on the instance. Assigning false is ignored, so a cancel set by one
        /// handler cannot be cleared by a handler that runs after it.
        /// </summary>
        public bool Cancel
        {
			get {
				lock(this)
				{
					return blnCancel;
				}
			}
			set {
				lock(this)
				{
					if(value == true)
					{
						blnCancel = value;
					} 
				}
			}
        }
    }
}
