using System;

namespace Calrevel
{
	public interface IApplicationExit
	{
		event EventHandler ShutdownApp;
		void ExitApplication ();
	}

	/// <summary>
	/// Numbering starts at 1, so default(ShutdownMode), which is 0, names no mode.
	/// </summary>
	public enum ShutdownMode
	{
		/// <summary>
		/// For cases where the server needs to restart without restarting the hardware
		/// </summary>
		RestartServer = 1,
		/// <summary>
		/// For cases where the systemMgr needs to restart
		/// </summary>
		RestartSystemMgr = 2,
		/// <summary>
		/// Want to shutdown everything
		/// </summary>
		Reboot = 3,
	}
}
