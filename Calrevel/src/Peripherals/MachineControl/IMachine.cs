using Calrevel.Common;

namespace Calrevel.Peripherals.MachineControl
{
	/// <summary>
	/// Defines the Machine interface
	/// </summary>
	public interface IMachine
	{
		/// <summary>
		/// Begins playing from present location
		/// </summary>
		/// <returns>Is the operation successful</returns>
		bool Play();

		/// <summary>
		/// Stops whatever operation the machine is currently performing
		/// </summary>
		/// <returns>Is the operation successful</returns>
		bool Stop();

		/// <summary>
		/// Finds a specific timecode point and stops
		/// </summary>
		/// <param name="CuePoint">Time to cue to</param>
		/// <returns>Is the operation successful</returns>
		bool CueTo(TimeCode CuePoint);

		/// <summary>
		/// Is the same as Stop.  Included because Syrovio had mutually exclusive Stop and Still commands.
		/// </summary>
		/// <returns>Is the operation successful</returns>
		bool Still();

		/// <summary>
		/// Rewinds the machine to the beginning of the loaded clip
		/// </summary>
		/// <returns>Is the operation successful</returns>
		bool Rewind();

		/// <summary>
		/// Fast forwards the machine to the end of the loaded clip
		/// </summary>
		/// <returns>Is the operation successful</returns>
		bool FastForward();

        /// <summary>
        /// Shuttles at the rate equal to the multiplier (with + being forward, - being reverse, and 0 being still).  Not exact.
        /// </summary>
        /// <param name="Multiplier">The shuttle speed (+/-)</param>
        /// <returns>Is the operation successful</returns>
        bool Shuttle(int Multiplier);

		/// <summary>
		/// Ejects a loaded clip
		/// </summary>
		/// <returns>Is the operation successful</returns>
		bool Eject();

		/// <summary>
		/// Gets the current playback status of the machine
		/// </summary>
		/// <returns>The current status of the machine</returns>
		MachineStatus GetStatus();

		/// <summary>
		/// Gets the current time position of the machine
		/// </summary>
		/// <returns>The current time position of the machine</returns>
		TimeCode GetTime();
	}
}
