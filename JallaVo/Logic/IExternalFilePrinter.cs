namespace JallaVo.Logic
{
	/// <summary>
	/// Interface to create an external printer plugin
	/// </summary>
	public interface IExternalFilePrinter
	{
		/// <summary>
		/// Checks if PrintTo is supported for a specific file
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		bool IsPrintToSupported(string fileName);

		/// <summary>
		/// Checks if a file extension is supported by the external printer
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		bool IsFileSupported(string fileName,FileProcessAction cfg);

		/// <summary>
		/// Prints the specified file
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="maxWaitTime">Maximum wait time in seconds</param>
		void Print(string fileName, int maxWaitTime);

		/// <summary>
		/// Prints the specified file to the specified printer
		/// </summary>
		/// <param name="printer"></param>
		/// <param name="fileName"></param>
		/// <param name="maxWaitTime">Maximum wait time in seconds</param>
		void PrintTo(string printer, string fileName, int maxWaitTime);
	}
}
