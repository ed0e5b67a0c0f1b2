using System;
using System.Collections.Generic;

namespace Calrevel.Testing
{
#region Interfaces
	/// <summary>
	/// A test is identified by its int Id; PortId is null when the test is not bound to a port.
	/// </summary>
	public interface ITest : FENVAVEL.IIdentifiable<int>
	{
		string Name { get; }
		string Node { get; }
		string Subsystem { get; }
		int? PortId { get; }
		bool Enable { get; set;}
		/// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="name"/> is not found in the set of parameter names.</exception>
		/// <exception cref="Exception">The setter implementing the parameter throws an exception.</exception>
		/// <remarks>If the <see cref="Enable"/> property is <see langword="false"/>, parameters cannot be set until it is enabled.</remarks>
		bool SetParameter(string name, object value);
		/// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="name"/> is not found in the set of parameter names.</exception>
		/// <remarks>If the <see cref="Enable"/> property is <see langword="false"/>, parameters cannot be set until it is enabled.</remarks>
		object GetParameter(string name);
		IReadOnlyList<string> Resources { get; }
		IReadOnlyList<IStep> Steps { get; }
		IReadOnlyList<string> ParameterNames { get; }
		/// <summary>
		/// The test runs from StartTime for the given duration; Reset and Cancel stop or clear that
		/// run.
		/// </summary>
		void Run(DateTime StartTime, TimeSpan duration);
		void Reset( );
		void Cancel( );
	}

	/// <summary>
	/// A step belongs to one owning test and keeps its own Result until Reset.
	/// </summary>
	public interface IStep
	{
		ITest Test { get; }
		Result Result { get; }
		/// <summary>
		/// Disabled steps are meant to be skipped when the test runs.
		/// </summary>
		bool Enable { get; set;}
		string Name { get; }
		void Run( );
		void Reset( );
	}
#endregion
}
