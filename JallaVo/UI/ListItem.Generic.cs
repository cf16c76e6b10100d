/*
 * Pairs a display string with a typed value, so that a list control shows the text while code
 * works with the value. Equality and hash codes come from Value alone, while CompareTo orders by
 * Text using String.CompareTo, which compares by the current culture.
 */
using System;

namespace JallaVo.UI
{
	/// <summary>
	/// Represents an item in a list
	/// </summary>
    public class ListItem<T> : IComparable
	{
        /// <summary>
        /// The cast has no type check. Any other object throws InvalidCastException, and null
        /// throws NullReferenceException when Value is read.
        /// </summary>
        public static T ExtractValue(object listItemObj)
        {
            return ((ListItem<T>)listItemObj).Value;
        }

		// The text content of the item
		private string m_Text;
		// The tag
		private T m_Value;

        public ListItem(string text, T value)
		{
			m_Text = text;
			m_Value = value;
		}

		/// <summary>
		/// The text content of the item
		/// </summary>
		public string Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				m_Text = value;
			}
		}
		/// <summary>
		/// The custom value of the item
		/// </summary>
        public T Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value = value;
			}
		}

		public override string ToString()
		{
			return this.Text;
		}

        public override bool Equals(object obj)
        {
            ListItem<T> other = obj as ListItem<T>;
            if (other != null)
            {
                // object.Equals treats two null values as equal and otherwise calls Value.Equals,
                // so the item texts play no part.
                return object.Equals(this.Value, other.Value);
            }
            else
            {
                // Here obj is null or not a ListItem<T>, so reference equality with this instance
                // gives false.
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            T value = Value;
            // A null value hashes to 0, which agrees with Equals treating two null values as
            // equal.
            if (value == null)
            {
                return 0;
            }
            else
            {
                return value.GetHashCode();
            }
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            ListItem<T> other = obj as ListItem<T>;
            // Returns 0 when obj is not a ListItem<T> or this Text is null. If only other.Text is
            // null, String.CompareTo returns a positive number.
            if (other != null && this.Text != null)
            {
                return this.Text.CompareTo(other.Text);
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}
