namespace JallaVo.Logic {
	/// <summary>
	/// Describes the reason why an object has changed
	/// </summary>
	[System.Serializable]
	public enum ObjectChangeReason {
		/// <summary>
		/// Passed with change events to say what kind of change took place.
		/// </summary>
		PropertyChanged,
		Reset,
		Delete,
		EndEdit,
		CancelEdit,
		BeginEdit,
		BeforePropertyDescriptorChangeWithinBeginEdit
	}
}
