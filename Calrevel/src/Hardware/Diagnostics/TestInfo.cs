/*
 * Immutable message-and-status pair, one entry in a test's last-run results.
 */
using System;

namespace Calrevel.Hardware.Diagnostics
{
	[Serializable]
	public class TestInfo
	{
		public string Description { get; }
		public DiagnosticStatus Status { get; }

		public TestInfo(string description, DiagnosticStatus status)
		{
			Description = description;
			Status = status;
		}
	}
}
