using System.Collections.Generic;

namespace Calrevel.Testing
{
	/// <summary>
	/// Allocate and destroy are paired per device: tests exist only between a device's startup and
	/// shutdown.
	/// </summary>
	public interface ITestManager
	{
		/// <summary>
		/// each device or sub-device should call this in startup to create the
		/// tests for itself and its children.
		/// </summary>
		void AllocateHardwareTests();
		/// <summary>
		/// Each device or sub-device should call this during shutdown to release
		/// the tests created for itself and its children.
		/// </summary>
		void DestroyHardwareTests();
		/// <summary>
		/// this is a collection of all ITests upon which the various device test
		/// methods set up their parameters and then Run() the tests
		/// </summary>
		IReadOnlyList<ITest> Tests { get; }
	}
}
