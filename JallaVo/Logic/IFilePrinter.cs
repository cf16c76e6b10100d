namespace JallaVo.Logic
{
	/// <summary>
	/// Printer for one set of file types; callers should check support before calling Print.
	/// </summary>
	public interface IFilePrinter
	{
		/// <summary>
		/// Gets a list of all supported extensions
		/// </summary>
		/// <remarks>The extensions should be prefixed with the '.'(ex: .tif)</remarks>
		string[] SupportedExtensions { get; }

		/// <summary>
		/// Determines if a specific extensions is supported for printing
		/// </summary>
		/// <param name="ext"></param>
		/// <returns></returns>
		bool IsExtensionSupported(string ext);

		/// <summary>
		/// Determines if a specific file is supported for printing
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		bool IsFileSupported(string fileName);

		/// <summary>
		/// Prints the pages of the specified file
		/// </summary>
		/// <param name="fileName"></param>
		void Print(string fileName);
		
		/// <summary>
		/// Prints the pages of the specified file to the named printer
		/// </summary>
		/// <param name="printer"></param>
		/// <param name="fileName"></param>
		void PrintTo(string printer, string fileName);
	}
}
