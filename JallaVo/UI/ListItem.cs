/*
 * Untyped form of the list item: it holds display text and an object value, and ToString returns
 * the text. Equality and hash codes depend only on Value, while CompareTo orders by Text. Two
 * items with the same text but different values therefore sort as equal and still compare unequal
 * in Equals.
 */
using System;

namespace JallaVo.UI
{
	/// <summary>
	/// Represents an item in a list
	/// </summary>
	public class ListItem : IComparable
	{
        /// <summary>
        /// The unchecked cast throws InvalidCastException for any other type, and a null argument
        /// throws NullReferenceException.
        /// </summary>
        public static object ExtractValue(object listItemObj)
        {
            return ((ListItem)listItemObj).Value;
        }

		// The text content of the item
		private string m_Text;
		// The tag
		private object m_Value;

		public ListItem(string text, object value)
		{
			m_Text = text;
			m_Value = value;
		}

        /// <summary>
        /// Produces empty text and a null value, so by Equals it matches every other item whose
        /// value is null.
        /// </summary>
        public ListItem()
            : this(String.Empty, null)
        {
            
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
		public object Value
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
            ListItem other = obj as ListItem;
            if (other != null)
            {
                // Value.Equals runs on the stored objects, so two separately boxed 5s are equal
                // even though they are different references.
                return object.Equals(this.Value, other.Value);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            // A null value hashes to 0, which is consistent with null values being equal.
            if (this.Value == null)
            {
                return 0;
            }
            else
            {
                return this.Value.GetHashCode();
            }
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            ListItem other = obj as ListItem;
            // Objects that are not ListItem, or a null Text on this item, give 0 (equal). A null
            // other.Text gives a positive result.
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
