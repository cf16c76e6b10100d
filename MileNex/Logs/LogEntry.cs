/*
 * A log record holding a message, a MessageType, a creation time and an optional numeric tag.
 * ToString writes it as one space-separated line and ParseString reads that line back. The record
 * also supports .NET serialization through GetObjectData and the serialization constructor, which
 * use the same four field names. An entry can be given an owning list so it can report its own
 * position in it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.Serialization;

using MileNex.Serialization;

namespace MileNex.Logs
{
   [Serializable]
   public class LogEntry : ISerializable
   {
      #region static
      public static LogEntry ParseString(String text)
      {
         LogEntry res = null;
         try
         {
            // The limit of 5 keeps every space after the fourth one inside the message, so a
            // message such as 'Disk is full' stays whole in the fifth part.
            String[] txtParts = text.Split(new char[] {' '}, 5);
            if (txtParts.Length < 5)
               throw new Exception("LogEntry has not enough parts");

            // Enum.Parse accepts the numeric value that ToString writes as well as a member name
            // in any case.
            MessageType msgType = (MessageType)Enum.Parse(typeof (MessageType), txtParts[0], true);
            uint? tag = null;
            // A single dot means no tag, which matches what ToString writes when Tag is null.
            if (txtParts[1] != ".")
            {
               tag = uint.Parse(txtParts[1]);
            }
            // The space in the date format split date and time into two parts, so they are joined
            // without it before parsing. Only seconds are stored, so any sub-second part of the
            // creation time is lost on a round trip.
            DateTime createDate = DateTime.ParseExact(txtParts[2] + txtParts[3], "dd/MM/yyHH:mm:ss", CultureInfo.InvariantCulture);
            string message = txtParts[4];
            // Trailing newlines are removed repeatedly, so a line that ends with several line
            // breaks still yields the bare message.
            while (message.EndsWith(Environment.NewLine))
            {
               message = message.Remove(message.Length - Environment.NewLine.Length);
            }

            res = new LogEntry(message, msgType, createDate, tag);
         }
         catch (Exception e)
         {
            // Any failure, including too few parts and null text, is rethrown as one exception
            // with the cause as its inner exception.
            throw new Exception("Not a valid LogEntry", e);
         }

         return res;
      }

      /// <summary>
      /// Returns null instead of throwing on any invalid or null input.
      /// </summary>
      public static LogEntry TryParseString(String text)
      {
         try
         {
            return ParseString(text);
         }
         catch
         {
            return null;
         }
      }
      #endregion

      #region ctor
      public LogEntry(String message) : this(message, MessageType.Text)
      {
      }

      public LogEntry(String message, MessageType type) : this(message, type, DateTime.Now, null)
      {
      }

      public LogEntry(String message, MessageType type, uint tag) : this(message, type, DateTime.Now, tag)
      {
      }

      private LogEntry(String message, MessageType type, DateTime creationDate, uint? tag)
      {
         _Message = message;
         _MessageType = type;
         _CreationDate = creationDate;
         _Tag = tag;
      }
      #endregion

      #region ISerializable Member
      /// <summary>
      /// Reads the four names that GetObjectData writes. Each second argument is the field's
      /// still-unset default value.
      /// </summary>
      public LogEntry(SerializationInfo info, StreamingContext context)
      {
          SerializationInfoWrapper wrapper = new SerializationInfoWrapper(info);
          _Message = wrapper.GetString("Message", _Message);
          _MessageType = wrapper.GetValue<MessageType>("MessageType", this._MessageType);
          _CreationDate = wrapper.GetDateTime("CreationDate", _CreationDate);
          _Tag = wrapper.GetValue<uint?>("Tag", _Tag);
      }
      #endregion

      #region Fields
      String _Message;
      uint? _Tag;
      DateTime _CreationDate;
      MessageType _MessageType;
      /// <summary>
      /// Owner is not serialized. A deserialized entry therefore has no owner, and its Index is -1.
      /// </summary>
      IList _Owner;
      #endregion //Private Fields

      #region Properties
      public int Index
      {
         // Searches the owner list on every read and returns -1 when no owner is set.
         get { return (Owner != null) ? Owner.IndexOf(this) : -1; }
      }

      public String Message
      {
         get { return _Message; }
      }

      public DateTime CreationDate
      {
         get { return _CreationDate; }
      }

      public TimeSpan Age
      {
         // Computed from ticks on every read, so the value grows over time.
         get { return new TimeSpan(DateTime.Now.Ticks - CreationDate.Ticks); }
      }

      public MessageType MessageType
      {
         get { return _MessageType; }
      }

      public uint? Tag
      {
         get { return _Tag; }
      }

      public IList Owner
      {
         get { return _Owner; }
         set { _Owner = value; }
      }
      #endregion // Properties

      #region Methods

      public override string ToString()
      {
         // The type is written as its numeric byte value and a missing tag as '.', which is the
         // form ParseString expects.
         return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:dd/MM/yy HH:mm:ss} {3}", (byte) MessageType, Tag.HasValue ? Tag.Value.ToString() : ".", CreationDate, Message);
      }

      #endregion // Methods

      #region ISerializable Member
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
          info.AddValue("Message", _Message);
          info.AddValue("MessageType", _MessageType);
          info.AddValue("CreationDate", _CreationDate);
          info.AddValue("Tag", _Tag);
      }
	  #endregion // ISerializable Member
   }
}
