using System;
using System.Runtime.Serialization;
using MileNex.Serialization;

namespace GenericLicense
{
	/// <summary>
	/// Holds the temporary activations (trial and temporary keys) and the active activation.
	/// The subclasses load and save them.
	/// </summary>
	[Serializable]
	public abstract class TemporaryActivationHandler : ISerializable
	{
		[NonSerialized]
		private ITempActivationSettings m_Settings;
		protected TemporaryActivations allTempActivations = new TemporaryActivations();
		private SerialNumber m_ActivationNumber = SerialNumber.Null;
		private string m_ActivationName;
		private int? m_CachedHardwareId;
		private bool m_HasVisitOption;

		protected TemporaryActivationHandler(ITempActivationSettings settings)
		{
			m_Settings = settings;
		}

		/// <summary>
		/// Deserialization: the data are written into the handler given as context (the one that loads them)
		/// </summary>
		protected TemporaryActivationHandler(SerializationInfo info, StreamingContext context)
		{
			TemporaryActivationHandler handler = context.Context as TemporaryActivationHandler ?? this;
			SerializationInfoWrapper siw = new SerializationInfoWrapper(info);
			handler.allTempActivations = siw.GetValue<TemporaryActivations>("TempActivations", new TemporaryActivations());
			handler.m_ActivationNumber = new SerialNumber(siw.GetString("ActivationNumber", null));
			handler.m_ActivationName = siw.GetString("ActivationName", null);
			handler.m_CachedHardwareId = (int?)siw.GetValue("CachedHardwareId", typeof(object));
			handler.m_HasVisitOption = siw.GetBoolean("HasVisitOption", false);
		}

		public ITempActivationSettings Settings
		{
			get { return m_Settings; }
		}
		/// <summary>
		/// Gets the temporary activation of the active activation number, or null
		/// </summary>
		public TemporaryActivation TempActivation
		{
			get
			{
				int index = allTempActivations.IndexActivationNr(m_ActivationNumber);
				return index < 0 ? null : allTempActivations[index];
			}
		}
		/// <summary>
		/// Returns true if the active activation is temporary (trial or temporary key), even when its period is passed
		/// </summary>
		public bool TemporaryActivated
		{
			get { return TempActivation != null; }
		}
		public int? CachedHardwareId
		{
			get { return m_CachedHardwareId; }
		}
		public string ActivationName
		{
			get { return m_ActivationName; }
		}
		public SerialNumber ActivationNumber
		{
			get { return m_ActivationNumber; }
		}

		/// <summary>
		/// Loads the activations
		/// </summary>
		public void Initialize()
		{
			LoadTemporaryActivations(Settings.PrefereGlobalActivationKey);
		}

		protected abstract void LoadTemporaryActivations(bool global);

		protected abstract void SaveTemporaryActivations(bool global);

		private void Save()
		{
			bool global = Settings.PrefereGlobalActivationKey;
			try
			{
				SaveTemporaryActivations(global);
			}
			catch (Exception) when (global && Settings.AllowLocalSaveOnGlobalSaveError)
			{
				SaveTemporaryActivations(false);
			}
		}

		/// <summary>
		/// Takes the activations of another handler
		/// </summary>
		public void CopyFrom(TemporaryActivationHandler handler)
		{
			allTempActivations = new TemporaryActivations();
			foreach (TemporaryActivation ta in handler.allTempActivations)
				allTempActivations.Add(ta);
			m_ActivationNumber = handler.m_ActivationNumber;
			m_ActivationName = handler.m_ActivationName;
			m_CachedHardwareId = handler.m_CachedHardwareId;
			m_HasVisitOption = handler.m_HasVisitOption;
		}

		private void SetActiveActivation(SerialNumber number, string name, int? hardwareId, bool hasVisitOption)
		{
			m_ActivationNumber = number;
			m_ActivationName = name;
			m_CachedHardwareId = hardwareId;
			m_HasVisitOption = hasVisitOption;
		}

		/// <summary>
		/// Makes the activation number the active one. A number never recorded gets the period;
		/// a recorded one keeps its first start and length.
		/// </summary>
		public void SetActivationPeriod(DateTime start, TimeSpan length, SerialNumber number, string name, int? hardwareId, bool hasVisitOption)
		{
			if (!allTempActivations.ContainsActivationNr(number))
				allTempActivations.Add(new TemporaryActivation(number, start, length));
			SetActiveActivation(number, name, hardwareId, hasVisitOption);
			Save();
		}

		/// <summary>
		/// Sets the period of the activation number only if no period was ever recorded for it
		/// </summary>
		public void TrySetActivationPeriod(DateTime start, TimeSpan length, SerialNumber number, string name, int? hardwareId, bool hasVisitOption)
		{
			if (!allTempActivations.ContainsActivationNr(number))
				SetActivationPeriod(start, length, number, name, hardwareId, hasVisitOption);
		}

		/// <summary>
		/// Makes the activation number the active one, without end
		/// </summary>
		public void SetActivationForInfinitePeriod(SerialNumber number, string name, int hardwareId, bool hasVisitOption)
		{
			SetActiveActivation(number, name, hardwareId, hasVisitOption);
			Save();
		}

		/// <summary>
		/// Forgets the active activation
		/// </summary>
		public void DeleteActiveActivationInfo()
		{
			SetActiveActivation(SerialNumber.Null, null, null, false);
			Save();
		}

		/// <summary>
		/// Deletes the periods of all activation keys. The trial record stays, so the trial can't start again.
		/// </summary>
		public void DeleteAllActivationsInfo()
		{
			for (int i = allTempActivations.Count - 1; i >= 0; i--)
				if (!allTempActivations[i].ActivationNumber.Empty)
					allTempActivations.RemoveAt(i);
			Save();
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("TempActivations", allTempActivations);
			info.AddValue("ActivationNumber", m_ActivationNumber.Value);
			info.AddValue("ActivationName", m_ActivationName);
			info.AddValue("CachedHardwareId", m_CachedHardwareId);
			info.AddValue("HasVisitOption", m_HasVisitOption);
		}
	}
}
