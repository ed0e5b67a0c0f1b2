using System.Collections;
using System.Collections.Generic;
using Calrevel.Common;

namespace Calrevel.Peripherals.MachineControl
{
	/// <summary>
	/// Commands address machines either by PlayItem or by a ushort flag value built with
	/// GetFlagsFromMachines.
	/// </summary>
	public interface IMachineHAL
	{
		/// <summary>
		/// Keyed by int and kept sorted; the setter lets callers replace the whole set at once.
		/// </summary>
		SortedList<int, MachineData> Machines { get; set; }
		bool IsVirtual { get; }
		/// <summary>
		/// PlayItemsRunning holds ints, not PlayItem objects.
		/// </summary>
		IList<int> PlayItemsRunning { get; }
		/// <summary>
		/// IsVirtual has no setter; the isVirtual argument of Startup is the way to choose it.
		/// </summary>
		bool Running { get; }

		event ClockSourceEventHandler ClockSourceUpdate;

		/// <summary>
		/// Add a new machine for controlling
		/// </summary>
		/// <param name="Port">The port number (1 based) of the machine</param>
		/// <param name="machineType">Type of machine.  Can be a programmed manufacturer name (like "Sony BVW-d75/Lang/Visca") or dll
		/// object name.</param>
		/// <returns><b>true</b> if the machine was added.  <b>false</b> if the machine is already defined on the right port, or if the
		/// machineType is not found or loaded correctly</returns>
		bool AddMachine(int Port, string machineType);

		/// <summary>
		/// Add a new machine for controlling
		/// </summary>
		/// <param name="NewMachine">new machine</param>
		/// <returns><b>true</b> if the machine was added.  <b>false</b> if the machine is already defined on the right port.</returns>
		bool AddMachine(Machine NewMachine);

		/// <summary>
		/// Add a new machine for controlling
		/// </summary>
		/// <param name="data">new machine data</param>
		/// <returns><b>true</b> if the machine was added.  <b>false</b> if the machine is already defined on the right port.</returns>
		bool AddMachine(MachineData data);

		/// <summary>
		/// Removes all machines.
		/// </summary>
		void ClearMachines();
		void Cue(int jumpFromOut, params PlayItem[] pi);
		/// <summary>
		/// With params, callers pass play items one by one or as an array; a call with none passes
		/// an empty array.
		/// </summary>
		void Cue(params PlayItem[] pi);
		/// <summary>
		/// This overload cues the flagged machines to one time rather than working per play item.
		/// </summary>
		void Cue(ushort machineFlags, TimeCode time);
		void CueLoop(params PlayItem[] pi);

		void FastForward(ushort machineFlags);

		string[] GetClips(int Port, string Path);
		/// <summary>
		/// The ArrayList overload is untyped; the Machine[] overload below is the typed form.
		/// </summary>
		ushort GetFlagsFromMachines(ArrayList Machines);

		/// <summary>
		/// Gets machine flags based on the array of machine instances
		/// </summary>
		/// <param name="Machines">array of machine instances</param>
		/// <returns>flags</returns>
		ushort GetFlagsFromMachines(Machine[] Machines);

		string GetLoadedClip(int Port);
		MachineData GetMachineData(int Port);
		SortedList<int, MachineData> GetMachinesData();
		MachineStatus GetMachineStatus(int Port);
		TimeCode GetMachineTime(int Port);

		string[] GetMachineTypes();
		PlayItemStatus GetPlayItemStatus(PlayItem pi);
		/// <summary>
		/// These report whether the machine on a port supports the IClipControl and ILoopable
		/// operations.
		/// </summary>
		bool IsClipControlled(int Port);
		bool IsLoopable(int Port);
		void LoadClip(ushort machineFlags, string ClipName);
		bool MachinesDefined();
		int MachinesDefinedCount();
		void Play(params PlayItem[] pi);
		void Play(ushort machineFlags);
		void PlayLoop(params PlayItem[] pi);

		/// <summary>
		/// Remove a machine after controlling it
		/// </summary>
		/// <param name="port">Port of the machine (1 based)</param>
		void RemoveMachine(int port);
		void Rewind(ushort machineFlags);
		void SetHighSyncRate(int Port, bool Enable);
		void SetMachineData(MachineData Data);

		/// <summary>
		/// This method is a more clean programmatic way to tell machine controls to Shutdown.  It can be called
		/// in a program to close down all the serial ports and disconnect from this object instance.
		/// </summary>
		void Shutdown();

		/// <summary>
		/// Multiplier sign gives direction as in IMachine.Shuttle: positive forward, negative
		/// reverse, zero still.
		/// </summary>
		void Shuttle(int Multiplier, ushort MachineFlags);

		/// <summary>
		/// This method is a more clean programmatic way to tell machine controls to Startup.  It is similar to instantiating
		/// the object at runtime.
		/// </summary>
		/// <param name="isVirtual"><b>true</b> if this HAL instance should defined as a virtual machine (v8) or not </param>
		void Startup(bool isVirtual);
		
		/// <summary>
		/// Still is kept separate from Stop, matching IMachine.Still.
		/// </summary>
		void Still(ushort MachineFlags);
		void Stop(params PlayItem[] pi);
		void Stop(ushort machineFlags);
	}
}
