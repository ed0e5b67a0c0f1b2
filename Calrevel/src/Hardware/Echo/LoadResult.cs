namespace Calrevel.Hardware.Echo
{
	/// <summary>
	/// Loaded, Queued and Unloaded report progress; the members before them report failures.
	/// Unknown is zero and the default.
	/// </summary>
	public enum LoadResult
	{
		Unknown,				// Unknown to Echo
		NotEnoughFrameBuffers,	// No frame buffers left for this request
		InternalError,			// internal error
		FileNotFound,			// file not found
		ImageLoadFailure,		// Failed during header processing.
		ImageTxfrFailure,		// Failed during download to Echo.  
		Loaded,					// Request is complete, file is loaded
		Queued,					// Request is queued for action
		Unloaded,				// The specified image has been unloaded
	}
}
