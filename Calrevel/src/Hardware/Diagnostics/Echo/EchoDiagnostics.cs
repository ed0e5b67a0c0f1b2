using System.Collections.Generic;
using FENVAVEL.Data.Diagnostics;
using FENVAVEL.Echo.Hardware;
using Calrevel.SystemManager;

namespace Calrevel.Hardware.Diagnostics.Echo
{
	/// <summary>
	/// Diagnostics for a set of hardware frames
	/// </summary>
	public class EchoDiagnostics : IHALDiagnostics
	{
		private readonly SystemMgr _sys;
		
		public SortedList<int, FrameDiagnostics> Frames { get; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sys">Systemmgr instance.</param>
		public EchoDiagnostics(SystemMgr sys)
		{
			_sys = sys;
			Frames = new SortedList<int, FrameDiagnostics>();
		}
		
		/// <summary>
		/// Create diagnostics objects for every frame and module on the system
		/// </summary>
		public void Startup()
		{
			// Clears earlier frames first so Startup can be repeated without duplicate keys.
			Shutdown();
			// Virtual servers have no hardware, so Frames stays empty.
			if (_sys.IsVirtualServer)
			{
				return;
			}

			// Get diagnostics information for each frame
			foreach (IHardwareFrame frame in _sys.HAL.Frames)
			{
				// The hardware version is always 1 here and is used with the model for the
				// ModelInfo lookup.
				EchoFrameDiagnostics frameDiag = new EchoFrameDiagnostics(frame.FrameID, frame.Model, 0x1);

				frameDiag.Startup(_sys);
				// Counters are reset after Startup has created the modules, so they start from
				// zero.
				frameDiag.ResetErrorCounters(_sys);
				// Add throws if two frames report the same FrameID.
				Frames.Add(frameDiag.FrameID, frameDiag);
			}
		}
		
		/// <summary>
		/// Get rid of all diagnostic info
		/// </summary>
		public void Shutdown()
		{
			foreach (EchoFrameDiagnostics frame in Frames.Values)
			{
				frame.Shutdown();
			}
			Frames.Clear();
		}

		/// <summary> 
		/// Update all diagnostic sensors 
		/// </summary> 
		/// <returns> 
		/// True if all sensors were updated 
		/// </returns> 
		public bool UpdateAllModules()
		{
			bool result = true;
			foreach (EchoFrameDiagnostics frame in Frames.Values)
			{
				if (!frame.UpdateAllModules(_sys))
				{
					result = false;
				}
			}
			return result;
		}
	}
}
