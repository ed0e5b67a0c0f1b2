namespace Calrevel.QFT
{
	/// <summary>
	/// Methods that handle FileChanged events
	/// </summary>
	public delegate void FileChangedHandler(object sender, FileChangedArgs e);

	/// <summary>
	/// Defines the status of a file operation
	/// </summary>
	public delegate void FileProgressDelegate(long bytes, long totalBytes, string fileName);

	/// <summary>
	/// Created is zero, so an unset change type reads as Created; the order here fixes each
	/// member's value.
	/// </summary>
	public enum FileChangeType {
		/// <summary>Something has been created.</summary>
		Created,
		/// <summary>Something has been deleted.</summary>
		Deleted,
		/// <summary>
		/// Something has been modified.
		/// </summary>
		Changed,
		/// <summary>
		/// Something has been renamed.
		/// </summary>
		Renamed
	}
}
