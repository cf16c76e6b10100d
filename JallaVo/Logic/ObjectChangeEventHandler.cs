namespace JallaVo.Logic {
	/// <summary>
	/// Describes an event handler for changes
	/// </summary>
	public delegate void ObjectChangeEventHandler(object sender, ObjectChangeEventArgs e);
}
