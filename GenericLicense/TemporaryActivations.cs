using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using MileNex;
using MileNex.Serialization;

namespace GenericLicense
{
	/// <summary>
	/// A list of temporary activations.
	/// </summary>
	[Serializable]
	public class TemporaryActivations : CollectionBase, ISerializable
	{
		/// <summary>
		/// Construct an empty list
		/// </summary>
		public TemporaryActivations() {}

		public TemporaryActivations(SerializationInfo info, StreamingContext context)
		{
			// The entry name must match the one written in GetObjectData.
			new SerializationInfoWrapper(info).GetList	(	"TempActivations",
															typeof(	TemporaryActivation),
															List	);
		}
		
		/// <summary>
		/// Add a temporary activation to the list
		/// </summary>
		/// <param name="ta">temporary activation to add</param>
		public void Add(TemporaryActivation ta)
		{
			// Duplicates by activation number are ignored, so the first one added is kept.
			if (ContainsActivationNr(ta.ActivationNumber))
				return;

			List.Add(ta);
		}
		
		/// <summary>
		/// Indexer
		/// </summary>
		public TemporaryActivation this[int i]
		{ 
			get
			{ 
				// Yields null if the stored element is not a TemporaryActivation.
				return List[i] as TemporaryActivation;
			}
		}
 
		/// <summary>
		/// Remove a temporary activation from the list
		/// </summary>
		/// <param name="ta">temporary activation to remove</param>
		public void Remove(TemporaryActivation ta)
		{
			List.Remove(ta);
		}

		/// <summary>
		/// Remove a temporary activation from the list
		/// </summary>
		/// <param name="sn">activation number to remove temp. license for</param>
		public void RemoveActivationNr(SerialNumber sn)
		{
			RemoveAt(IndexActivationNr(sn));
		}

		/// <summary>
		/// Look if a temporary activation for a certain activation number is present
		/// </summary>
		/// <param name="sn">activation number</param>
		public bool ContainsActivationNr(SerialNumber sn)
		{
			return IndexActivationNr(sn) > -1;
		}

		/// <summary>
		/// Find the index for a certain activation number.
		/// </summary>
		/// <param name="sn">activation number</param>
		public int IndexActivationNr(SerialNumber sn)
		{
			// Linear scan returning the first match by Equals, or -1 when none matches or the list
			// is empty.
			int index = 0;
			foreach (object o in this)
			{
				if (((TemporaryActivation)o).ActivationNumber.Equals(sn))
					return index;
				index++;
			}
			return -1;
		}

		#region --- ISerializable member ---
		
		/// <summary>
		/// Implement ISerializable.GetObjectData
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The name must match the one read by the deserialization constructor.
			new SerializationInfoWrapper(info).AddList(	"TempActivations",
														List	);
		}
		#endregion
	}
}
