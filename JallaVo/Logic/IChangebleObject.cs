namespace JallaVo.Logic {
	/// <summary>
	/// Describes a class that can indicate changes of its properties
	/// </summary>
	public interface IChangebleObject {
		/// <summary>
		/// Event is raised when a value in the object has been changed
		/// </summary>
		event ObjectChangeEventHandler Changed;
	}
}
