namespace JallaVo.Logic
{
	/// <summary>
	/// Reads and writes named option values; the flags choose global storage and whether another
	/// scope may be used as a fallback.
	/// </summary>
	public interface IGeneralOptionsDatastore
	{
		string GetStringValue(string name);
		string GetStringValue(string name, bool global, bool allowFallBack);
		void SetStringValue(string name, string value);
		void SetStringValue(string name, string value, bool global, bool allowFallBack);

		/// <summary>
		/// Retrieves multiple values for single form key
		/// </summary>
		/// <param name="name">Form key name</param>
		/// <returns>Values or null if none found</returns>
		string[] GetStringValues(string name);

		/// <summary>
		/// Sets multiple values for single form key in one go
		/// </summary>
		/// <param name="name">Form key name</param>
		/// <param name="values">Values for form key</param>
		void SetStringValues(string name, string[] values);
	}
}
