/*
 * Serializable holder for one frame's diagnostics result plus a Handled flag.
 */
using System;

namespace Calrevel.Hardware.Diagnostics
{
	[Serializable]
	public class FrameDiagnosticProvider
	{
		public FrameDiagnostics Result { get; set; }
		public bool Handled { get; set; }
	}
}
