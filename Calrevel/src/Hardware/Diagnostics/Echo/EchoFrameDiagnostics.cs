using System;
using System.Runtime.InteropServices;
using FENVAVEL.Data;
using FENVAVEL.Data.Diagnostics;
using FENVAVEL.Echo.Discovery;
using Calrevel.SystemManager;

namespace Calrevel.Hardware.Diagnostics.Echo
{
	/// <summary>
	/// Diagnostics for a set of hardware modules in one frame
	/// </summary>
	[Serializable]
	public class EchoFrameDiagnostics : FrameDiagnostics
	{
		private readonly object _lock = new object();
		private readonly HardwareModel hardwareModel;
		private readonly ushort hardwareVersion;

		/// <summary>
		/// Required for serialization support
		/// </summary>
		public EchoFrameDiagnostics()
			: base(0)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public EchoFrameDiagnostics(int frameID, HardwareModel hardwareModel, ushort hardwareVersion)
			: base(frameID)
		{
			this.hardwareModel = hardwareModel;
			this.hardwareVersion = hardwareVersion;
		}
		
		/// <summary>
		/// Create a set of diagnostics objects with information about modules installed on this SCM
		/// </summary>
		public bool Startup(SystemMgr sys)
		{
			// Releases any existing modules so calling Startup again does not duplicate them.
			Shutdown();
			if (sys == null)
			{
				return false;
			}
			// The extra power-supply module is only added on frame 0 and only on Linux.
			if (FrameID == 0)
			{
				if (Constants.GetOSPlatform() == OSPlatform.Linux)
				{
					EchoPSModuleDiagnosticData module0 = new EchoPSModuleDiagnosticData(FrameID);
					module0.Startup();
					Modules.Add(module0);
				}
			}

			var blockTypes = ModelInfo.LogicalTypes;
			if (blockTypes.TryGetValue((hardwareModel, hardwareVersion), out var blocks) == false)
			{
				return false;
			}

			foreach (var block in blocks)
			{
				// The block's second item is narrowed to ushort and must fit that range.
				var module = new EchoModuleDiagnosticData(sys, FrameID, block.Item1, block.Item2);
				module.Startup();
				// Modules without tests are shut down right away instead of being kept.
				if (module.HasTests())
				{
					Modules.Add(module);
				}
				else
				{
					module.Shutdown();
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Clear all diagnostic data
		/// </summary>
		public void Shutdown()
		{
			// Each module is shut down before the list is cleared, so that module resources are
			// released.
			Modules.ForEach(m => m.Shutdown());
			Modules.Clear();
		}
	}
}
