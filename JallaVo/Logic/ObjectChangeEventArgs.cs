/*
 * Carries an object change to event handlers: why the object changed and, for property changes,
 * which property changed, with its old and new values.
 */
using System;

namespace JallaVo.Logic
{
	[Serializable]
	public class ObjectChangeEventArgs : EventArgs
	{
		/// <summary>
		/// Sets the property name to an empty string, not null, when no property is named.
		/// </summary>
		public ObjectChangeEventArgs(ObjectChangeReason reason)
			: this(reason, string.Empty)
		{
		}

		public ObjectChangeEventArgs(ObjectChangeReason reason, string propertyName)
		{
			Reason = reason;
			PropertyName = propertyName;
		}

		/// <summary>
		/// Always sets the reason to PropertyChanged; the other constructors leave OldValue and
		/// NewValue null.
		/// </summary>
		public ObjectChangeEventArgs(string propertyName, object oldValue, object newValue)
		{
			Reason = ObjectChangeReason.PropertyChanged;
			PropertyName = propertyName;
			OldValue = oldValue;
			NewValue = newValue;
		}

		public  object NewValue { get; set; }

		public  object OldValue { get; set; }

		public  string PropertyName { get; private set; }

		public  ObjectChangeReason Reason { get; private set; }

	}
}
