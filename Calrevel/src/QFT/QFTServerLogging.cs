using System.Diagnostics;

namespace Calrevel.QFT
{
	/// <summary>
	/// Arguments for logging event 
	/// </summary>
	public delegate void QFTServerLoggingEventHandler(string Message, TraceLevel Level);
}
