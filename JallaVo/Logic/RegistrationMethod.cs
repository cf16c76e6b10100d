namespace JallaVo.Logic {
	/// <summary>
	/// Methods available to registrate the program
	/// </summary>
	public enum RegistrationMethod {
		/// <summary>
		/// No registration available
		/// </summary>
		None = 0,
		
		/// <summary>
		/// Registration by prints
		/// </summary>
		Print = 2,
		
		/// <summary>
		/// Registration by webservice
		/// </summary>
		Webservice = 3,

		/// <summary>
		/// Registration by saving a file and requesting a .reg file
		/// </summary>
		SaveToFile = 4
	}
}
