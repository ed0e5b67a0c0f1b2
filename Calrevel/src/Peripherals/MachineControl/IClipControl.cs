using Calrevel.Common;

#region NameSpaces...
#endregion

namespace Calrevel.Peripherals.MachineControl
{
	#region Interfaces...
	/// <summary>
	/// Defines the ClipControl interface
	/// </summary>
	public interface IClipControl
	{
		/// <summary>
		/// Determines if a given clip exists on the Disk Recorder
		/// </summary>
		/// <param name="ClipName">The name of the clip to search for</param>
		/// <returns>Whether the clip exists or not</returns>
		bool ClipExists(string ClipName);

		/// <summary>
		/// Determines if a given clip is loaded
		/// </summary>
		/// <param name="ClipName">The name of the clip to find</param>
		/// <returns>Whether the clip is loaded</returns>
		bool ClipIsLoaded(string ClipName);

		/// <summary>
		/// Gets the name of the loaded clip
		/// </summary>
		/// <returns>The name of the clip</returns>
		string GetLoadedClip();

		/// <summary>
		/// Gets the names of the directories on the disk at the given path
		/// </summary>
		/// <param name="Path">The path to search for directories</param>
		/// <returns>The names of the directories</returns>
		string[] GetDirectories(string Path);

		/// <summary>
		/// Gets the names of the clips on the disk at the given path
		/// </summary>
		/// <param name="Path">The path to search for clips</param>
		/// <returns>The names of the clips</returns>
		string[] GetClips(string Path);

		/// <summary>
		/// Loads the specified clip
		/// </summary>
		/// <param name="ClipName">The name of the clip</param>
		/// <returns>Is the operation successful</returns>
		bool LoadClip(string ClipName);
	}
	/// <summary>
	/// Defines the Loopable interface
	/// </summary>
	public interface ILoopable
	{
		/// <summary>
		/// Plays the entire loaded clip using the looping capabilities of the DiskRecorder
		/// </summary>
		/// <returns>Is the operation successful</returns>
		bool PlayLoop();

		/// <summary>
		/// Cues the loaded clip with the given In and Out points to play in an infinite loop
		/// </summary>
		/// <param name="In">The In point of the loop</param>
		/// <param name="Out">The Out point of the loop</param>
		/// <returns>Is the operation successful</returns>
		bool CueLoop(TimeCode In, TimeCode Out);

		/// <summary>
		/// Stops the looping operation of the Disk Recorder
		/// </summary>
		/// <returns>Is the operation successful</returns>
        bool StopLoop();
	}
    #endregion
}
