using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using FENVAVEL.Data;
using FENVAVEL.Logging;

using Calrevel.Common;
using Calrevel.Peripherals;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.MachineControl
{
	public class MachineHAL : MarshalByRefObject, IClockSourceProvider, IMachineHAL
	{
		#region events
		public event ClockSourceEventHandler ClockSourceUpdate;

		protected void OnClockSourceUpdate(ClockSourceEventArgs e)
		{
			if (ClockSourceUpdate != null) ClockSourceUpdate(this, e);
		}
		#endregion

		#region constructor

		public MachineHAL()
		{
			running = false;
			machines = new Machine[MACHINE_COUNT];
			highSyncRate = new bool[MACHINE_COUNT];

			stopPlayItemList = new SortedList<int, PlayItem>();
			syncFrame = new ulong[MACHINE_COUNT];
			failCount = new int[MACHINE_COUNT];
		}

		#endregion

		#region private members
		private AutoResetEvent syncEvent = new AutoResetEvent(false);
		private AutoResetEvent pulseEvent = new AutoResetEvent(false);
		private AutoResetEvent monitorEvent = new AutoResetEvent(false);
		private object lockObject = new object();
		private Thread syncThread = null;
		private Thread pulseThread = null;
		private Thread monitorThread = null;
		private ulong lastVirtualElapsed50;
		private ulong lastVirtualElapsed60;

		protected ulong[] syncFrame = null;

		protected object playItemListLock = new object();
		#endregion

		#region MachineHAL

		#region properties
		const int MAX_FAIL_COUNT = 1;
		const int SYNC_RATE = 2000;
		const int MACHINE_COUNT = 8;

		protected Machine[] machines;
		protected VideoTimer timer = null;
		protected SortedList<int, PlayItem> stopPlayItemList;
		protected int[] failCount;
		protected bool[] highSyncRate;
		SortedList userTriggerTimes = new SortedList();
		SortedList<int, MachineData> machineDataList = new SortedList<int, MachineData>();
		bool running = false;
		bool isVirtual = false;

		#endregion

		#region private methods

		/// <summary>
		/// called every pulse (1 or 2 frames) and calls the Pulse method on all virtual machines.
		/// </summary>
		private void pulseVirtualMachines()
		{
			while (running)
			{
				try
				{
					pulseEvent.WaitOne();
					if (!running) return;

					ulong e50 = timer.ElapsedFrames25hz;
					ulong e60 = timer.ElapsedFrames30hz;

					for (int i = 0; i < MACHINE_COUNT; i++)
					{
						try
						{
							var m = machines[i];
							var vm = machines[i] as IVirtualMachine;

							if (vm != null && m != null)
							{
								ulong n = 0;

								if (m.FrameRate == FrameRate.FR_29_97)
								{
									// Skips the machine when the timer has not advanced since the
									// last pass, so the unsigned subtraction below never wraps.
									if (lastVirtualElapsed60 >= e60) continue;
									n = e60 - lastVirtualElapsed60;
								}
								else if (m.FrameRate == FrameRate.FR_25)
								{
									if (lastVirtualElapsed50 >= e50) continue;
									n = e50 - lastVirtualElapsed50;
								}

								// Calls Pulse once per frame elapsed since the last pass, so a
								// late wakeup catches up rather than losing frames.
								for (ulong j = 0; j < n; j++)
									vm.Pulse();
							}
						}
						catch (Exception ex)
						{
							TraceQueue.Warn(this, "Failed to call pulse on machine '" + i.ToString() + "': " + ex.Message);
						}
					}

					// These are updated once per pass after all machines, so each machine sees the
					// same elapsed frame span.
					lastVirtualElapsed60 = e60;
					lastVirtualElapsed50 = e50;
				}
				catch (Exception ex)
				{
					TraceQueue.Warn(this, "Exception pulsing virtual machines: " + ex.Message);
				}
			}

			TraceQueue.Info(this, "Machine pulse thread exiting normally.");
		}

		/// <summary>
		/// Monitor PlayItems that have stopped.
		/// When they do, stop the corresponding machine.
		/// </summary>
		void playItemMonitor()
		{
			while (running)
			{
				monitorEvent.WaitOne();
				if (!running) return;

				try
				{
					ushort stopFlags = 0;

					lock (playItemListLock)
					{
						// Walks the list backwards because entries are removed from it during the
						// walk.
						for (int i = stopPlayItemList.Count - 1; i >= 0; i--)
						{
							PlayItem pi = stopPlayItemList.Values[i];
							int port = getFirstMachine(pi.MachineFlags);
							if (port == -1)
							{
								// -1 means no machine defined.  Just remove the item from the
								// monitoring list, since we have no machine to stop!
								this.removePlayItemFromMonitoringList(pi);
							}
							else
							{
								// make sure the machine in question actually has us loaded.
								if (machineDataList[port].LastPlayItem != pi.Id)
								{
									// the play item may have been overridden, or this 
									// machine is not defined in the rule.
									// In either case, this is not the play item/machine we're looking for!
									// Since this is a possible condition, we don't throw an
									// exception, but simply remove the playItem from monitoring
									this.removePlayItemFromMonitoringList(pi);
									continue;
								}

								TimeCode t = GetMachineTime(port);
								if (t != null)
								{
									// A machine is stopped only once its time reaches the out
									// point plus the rollout frames, so the rollout plays out
									// before the stop.
									if (t >= pi.OutTime.Add(pi.RolloutFrames))
									{
										stopFlags |= pi.MachineFlags;
										this.removePlayItemFromMonitoringList(pi);
									}
								}
							}
						}
					}

					// Stop runs after the list lock is released, and once for all machines that
					// finished in this pass.
					if (stopFlags > 0) Stop(stopFlags);
				}
				catch (Exception ex)
				{
					TraceQueue.Error(this, ex, "PlayItem Monitor Thread Exception: " + ex.Message);
				}
			}
			TraceQueue.Info(this, "Machine monitoring thread exiting normally");
		}

		/// <summary>
		/// get the port of the first defined machine in the given flags, or -1 if there is none
		/// </summary>
		/// <param name="MachineFlags"></param>
		/// <returns></returns>
		private int getFirstMachine(ushort MachineFlags)
		{
			for (int i = 0; i < MACHINE_COUNT; i++)
				if ((MachineFlags & (1 << i)) > 0 && machines[i] != null)
					return machines[i].Port;
			return -1;
		}
		#endregion

		#region public methods

		#region properties, accessors, mutators 

		/// <summary>
		/// get whether the HAL is running
		/// </summary>
		public bool Running { get { return running; } }

		/// <summary>
		/// Get a list of all play items currently being monitored.
		/// </summary>
		public IList<int> PlayItemsRunning
		{
			get
			{
				if (!running) return new List<int>(0);
				lock (playItemListLock)
				{
					return new List<int>(stopPlayItemList.Keys);
				}
			}
		}

		public bool IsVirtual { get { return isVirtual; } }

		/// <summary>
		/// Get or Set the MachineData array (ALWAYS size 8)
		/// </summary>
		public SortedList<int, MachineData> Machines
		{
			get
			{
				return machineDataList;
			}
			set
			{
				machineDataList = value;
				createMachinesFromDataList();
			}
		}

		#endregion

		#region public methods - overloads and miscellaneous
		/// <summary>
		/// Startup the machine control object.
		/// </summary>
		public void Startup(bool isVirtual)
		{
			// Shutdown first stops any threads and timer from an earlier start, so Startup can be
			// called again.
			Shutdown();

			this.isVirtual = isVirtual;
			running = true;

			// start timer
			timer = new VideoTimer();
			timer.Elapsed += timer_Elapsed;

			// start sync thread 
			syncThread = new Thread(new ThreadStart(syncManager));
			syncThread.IsBackground = true;
			syncThread.Priority = ThreadPriority.Normal;
			syncThread.Name = "Machine Sync Thread";
			syncThread.Start();

			// start monitoring thread
			monitorThread = new Thread(new ThreadStart(playItemMonitor));
			monitorThread.IsBackground = true;
			monitorThread.Name = "PlayItem Monitor Thread";
			monitorThread.Priority = ThreadPriority.Normal;
			monitorThread.Start();

			pulseThread = new Thread(new ThreadStart(pulseVirtualMachines));
			pulseThread.IsBackground = true;
			pulseThread.Name = "Virtual Machine Pulse Thread";
			pulseThread.Priority = ThreadPriority.Normal;
			pulseThread.Start();

			// Machines are created only after running is set and the threads exist, because
			// createMachinesFromDataList returns at once when not running.
			createMachinesFromDataList();
			timer.Start(30); // interval 30
		}

		/// <summary>
		/// sanely shuts machine control down
		/// </summary>
		public void Shutdown()
		{
			// Cleared first so each worker loop exits after its event is set below.
			running = false;

			if (timer != null)
			{
				timer.Stop();
				timer.Elapsed -= timer_Elapsed;
			}

			if (monitorThread != null)
			{
				try
				{
					// Each thread is woken before the join so it sees running is false, and each
					// join waits at most 10 seconds.
					monitorEvent.Set();
					monitorThread.Join(10000);
				}
				catch { }
				monitorThread = null;
			}

			if (pulseThread != null)
			{
				try
				{
					pulseEvent.Set();
					pulseThread.Join(10000);
				}
				catch { }
				pulseThread = null;
			}

			if (syncThread != null)
			{
				try
				{
					syncEvent.Set();
					syncThread.Join(10000);
				}
				catch { }
				syncThread = null;
			}

			timer = null;

			SourceMaster.Destroy();
		}

		/// <summary>
		/// create machines from the current list of machine data
		/// </summary>
		private void createMachinesFromDataList()
		{
			// Does nothing before Startup, so setting Machines early only stores the list and
			// Startup builds the machines.
			if (!running) return;

			for (int i = 0; i < MACHINE_COUNT; i++)
			{
				if (machineDataList.ContainsKey(i))
					AddMachine(machineDataList[i]);
				else
					RemoveMachine(i);
			}
		}

		/// <summary>
		/// get loopable status of a given machine
		/// </summary>
		/// <param name="Port"></param>
		/// <returns></returns>
		public bool IsLoopable(int Port)
		{
			if (Port >= 0 && Port < MACHINE_COUNT)
				if (machineDataList.ContainsKey(Port))
					return machineDataList[Port].IsLoopable;
			return false;
		}

		/// <summary>
		/// get clip control status of a gven machine
		/// </summary>
		/// <param name="Port"></param>
		/// <returns></returns>
		public bool IsClipControlled(int Port)
		{
			if (Port >= 0 && Port < MACHINE_COUNT)
				if (machineDataList.ContainsKey(Port))
					return machineDataList[Port].IsClipControlled;
			return false;
		}

		/// <summary>
		/// get the status of the play item.
		/// </summary>
		/// <param name="pi"></param>
		/// <returns></returns>
		public PlayItemStatus GetPlayItemStatus(PlayItem pi)
		{
			if (pi == null || pi.MachineFlags == 0 || machines == null)
				return PlayItemStatus.Unknown;


			for (int i = 0; i < MACHINE_COUNT; i++)
			{
				ushort mf = (ushort)(1 << i);
				if ((pi.MachineFlags & mf) > 0)
				{
					Machine machine = machines[i];

					// if machine is null or last status is null, return Unknown.
					if (machine == null || machine.LastStatus == null)
						return PlayItemStatus.Unknown;

					// syncable status of machine
					if (machine.LastStatus.Cued)
					{
						// cued or pre-cued.
						TimeCode tcI = pi.InTime.Subtract(pi.PrerollFrames);
						
						// Cued counts only when the machine sits exactly at the in time minus
						// preroll; any other cued position is reported as Stopped.
						if (tcI == machine.LastTimecode)
							return PlayItemStatus.Cued;
						// if the timecode isn't exactly tcI, then return Stopped 
						return PlayItemStatus.Stopped;
					}
					else if (machine.LastStatus.Stopped) return PlayItemStatus.Stopped;
					else if (machine.LastStatus.Playing)
					{
						// if the status says "Playing", we have to check the
						// actual timecode against InTime and OutTime to determine the
						// part in the play item.

						TimeCode tc = GetMachineTime(getFirstMachine(pi.MachineFlags));
						if (tc == null) return PlayItemStatus.Unknown;

						// A time exactly equal to InTime or OutTime falls through to Unknown.
						if (tc < pi.InTime) return PlayItemStatus.PreRoll;
						if (tc > pi.InTime && tc < pi.OutTime) return PlayItemStatus.Playing;
						if (tc > pi.OutTime) return PlayItemStatus.RollOut;

						return PlayItemStatus.Unknown;
					}
				}
			}
			return PlayItemStatus.Unknown;
		}

		/// <summary>
		/// get the current machine time
		/// </summary>
		/// <param name="Port"></param>
		/// <returns></returns>
		public TimeCode GetMachineTime(int Port)
		{
			if (Port < 0 || Port >= MACHINE_COUNT) return null;
			if (machines[Port] == null) return null;
			if (machines[Port].LastStatus == null) return null;

			// The estimate is used only while the last ping succeeded and the machine reports
			// Playing; otherwise the last reported timecode is returned as it stands.
			if (failCount[Port] < MAX_FAIL_COUNT && machines[Port].LastStatus.Playing) // ping succeeded and we're playing
			{
				var timecode = new TimeCode();

				timecode.CopyFrom(machines[Port].LastTimecode);

				// The estimate is the last synced timecode plus the frames counted by the local
				// timer since that sync, so the time advances between hardware polls. For example,
				// last timecode frame 10 with 12 frames elapsed since syncFrame gives frame 22.
				ulong elapsedFrames = (machines[Port].FrameRate == FrameRate.FR_29_97 ? timer.ElapsedFrames30hz : timer.ElapsedFrames25hz) - syncFrame[Port];
				timecode.Frames += (int)elapsedFrames;

				return timecode;
			}
			else
			{
				return machines[Port].LastTimecode;
			}
		}

		/// <summary>
		/// get the current machine status.
		/// </summary>
		/// <param name="Port"></param>
		/// <returns></returns>
		public MachineStatus GetMachineStatus(int Port)
		{
			if (Port < 0 || Port > 7) return null;
			var m = machines[Port];
			if (m == null) return null;

			// After repeated failed polls the cached status is forced to Stopped, so callers see a
			// lost machine as stopped.
			if (failCount[Port] > MAX_FAIL_COUNT)
			{
				if (m.LastStatus != null)
				{
					m.LastStatus.Playing = false;
					m.LastStatus.Stopped = true;
				}
			}

			return m.LastStatus;
		}

		/// <summary>
		/// enable or disable the high sync rate for the specified port
		/// </summary>
		/// <param name="Port"></param>
		/// <param name="Enable"></param>
		public void SetHighSyncRate(int Port, bool Enable)
		{
			if (Port < 0 || Port > 7) return;
			lock (highSyncRate) highSyncRate[Port] = Enable;
		}

		/// <summary>
		/// add a machine by a single port/quickly.  
		/// Use machineType for the full Machine Type Name, which you can
		/// get from GetMachineTypes
		/// </summary>
		/// <param name="Port"></param>
		/// <param name="machineType"></param>
		public bool AddMachine(int Port, string machineType)
		{
			MachineData data = new MachineData();
			data.MachineType = machineType;
			data.Port = Port;

			return AddMachine(data);
		}

		/// <summary>
		/// add a machine by instance
		/// </summary>
		/// <param name="NewMachine"></param>
		public bool AddMachine(Machine NewMachine)
		{
			if (NewMachine == null) return false;
			return AddMachine(new MachineData(NewMachine));
		}

		/// <summary>
		/// add a machine by structure
		/// </summary>
		/// <param name="data"></param>
		public bool AddMachine(MachineData data)
		{
			if (data == null || data.Port < 0 || data.Port >= MACHINE_COUNT) return false;

			int Port = data.Port;

			// Any existing machine on the port is shut down and removed first, so the Add below
			// never meets a duplicate key.
			RemoveMachine(Port);
			Machine m = null;
			m = Machine.Create(data, false);

			if (m == null) return false;

			MachineData newData = new MachineData(m);

			// In virtual mode the machine created from the data is replaced by a Virtual machine,
			// while the data built from the created machine is still what gets stored.
			if (isVirtual)
				m = new Virtual();

			m.Startup();

			lock (lockObject)
			{
				machines[Port] = m;
				machineDataList.Add(Port, newData);
			}

			// Wakes the sync thread when the first machine appears, since it blocks without a
			// timeout while none are defined.
			if (MachinesDefinedCount() == 1) syncEvent.Set();

			return true;
		}

		/// <summary>
		/// get a list of all machine types available in the system
		/// </summary>
		/// <returns></returns>
		public String[] GetMachineTypes()
		{
			try
			{
				return Machine.GetMachineList();
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Failed to get a list of loaded machine types: " + ex.Message);
				return new String[0];
			}
		}

		/// <summary>
		/// Remove the specified machine(s) from service
		/// </summary>
		/// <param name="port"></param>
		public void RemoveMachine(int port)
		{
			if (port < 0 || port >= MACHINE_COUNT) return;
			lock (lockObject)
			{
				var machine = machines[port];
				if (machine != null)
					machine.Shutdown();
				machines[port] = null;
				if (machineDataList.ContainsKey(port))
					machineDataList.Remove(port);
			}
		}

		/// <summary>
		/// remove all machines that are defined.
		/// </summary>
		public void ClearMachines()
		{
			lock (lockObject)
			{
				for (int i = 0; i < MACHINE_COUNT; i++)
					RemoveMachine(i);
			}
		}

		/// <summary>
		/// Queries hardware to determine the timecode of the specified machine.
		/// </summary>
		/// <param name="Port"></param>
		/// <returns></returns>
		private TimeCode queryMachineTime(int Port)
		{
			if (Port < 0 || Port > 7) return null;
			if (machines[Port] != null)
				return machines[Port].GetTime();
			return null;
		}

		/// <summary>
		/// Queries hardware to determine the current status of the specified hardware
		/// </summary>
		/// <param name="Port"></param>
		/// <returns></returns>
		private MachineStatus queryMachineStatus(int Port)
		{
			if (Port < 0 || Port > 7) return null;
			if (machines[Port] != null)
				return machines[Port].GetStatus();
			return null;
		}

		/// <summary>
		/// autonomous sync thread.  Syncs and maintains state of all connected machines
		/// </summary>
		private void syncManager()
		{
			int machinePointer = 0;
			int timeout = SYNC_RATE / 8;
			while (running)
			{
				// With no machines defined the thread waits without a timeout until AddMachine or
				// Shutdown signals it.
				if (MachinesDefinedCount() == 0) syncEvent.WaitOne();
				else syncEvent.WaitOne(timeout, false);

				if (!running) return;

				try
				{
					// sync next machine in queue
					if (machinePointer >= 7) machinePointer = 0;
					else machinePointer++;

					if (machines[machinePointer] != null)
						sync((ushort)(1 << machinePointer));

					// after we finish with the queued machine, sync the machines
					// on high sync rate and drop those with a known status from it.
					for (int i = 0; i < MACHINE_COUNT; i++)
					{
						if (machines[i] == null) continue;
						if (!highSyncRate[i]) continue;
						// The port synced at the top of this pass is skipped here, so it is not
						// polled twice.
						if (i == machinePointer) continue;

						sync((ushort)(1 << i));

						// if the machine has lost communication, turn off its high sync rate.
						if (failCount[i] > MAX_FAIL_COUNT)
						{
							SetHighSyncRate(i, false);
						}
						else if (machines[i].LastStatus != null)
							if (!(!machines[i].LastStatus.Playing 
								&& !machines[i].LastStatus.Cued 
								&& !machines[i].LastStatus.Still) 
								|| machines[i].LastStatus.Stopped)
								SetHighSyncRate(i, false);
					}
				}
				catch (Exception ex)
				{
					TraceQueue.Error(this, "Error in Machine HAL sync manager: " + ex.Message);
				}
			}
			TraceQueue.Info(this, "Machine Sync thread exiting normally.");
		}

		/// <summary>
		/// Upon entering this method with a (ushort) which has any high bits set 
		/// against Machine_Flags constants, the machines controller then syncs the machines 
		/// who have their bits high against its maintained state.
		/// </summary>
		/// <param name="MachineFlags"></param>
		private void sync(ushort MachineFlags)
		{
			for (int i = 0; i < MACHINE_COUNT; i++)
			{
				lock (lockObject) // threadsafe
				{
					if (((1 << i) & MachineFlags) > 0) // masks with bit dependent on the port number
					{
						if (machines[i] != null && machineDataList.ContainsKey(i))
						{
							// query the hardware

							// query the machine to be sure the connection is still active...
							// fail count used to avoid spurious dropouts.
							// a null result yields that the connection has failed entirely.
							if (queryMachineStatus(i) == null)
							{
								// failCount is capped at MAX_FAIL_COUNT + 1, so one failed poll is
								// tolerated and a second one marks the link as lost elsewhere.
								if (failCount[i] <= MAX_FAIL_COUNT)
									failCount[i]++;
							}
							else if (queryMachineTime(i) == null) // query the machine for last sync
							{
								if (failCount[i] <= MAX_FAIL_COUNT)
									failCount[i]++;
							}
							else // both calls return data
							{
								if (machines[i].FrameRate != FrameRate.FR_29_97 && machines[i].FrameRate != FrameRate.FR_25)
								{
									string err = string.Format("Invalid frame rate set for machine port {0}: {1}.  Resetting...", i, machines[i].FrameRate);
									TraceQueue.Warn(this, err);
									// Any rate other than 29.97 or 25 is forced to 29.97 in both
									// the machine and its data, because elapsed-frame counting
									// only supports those two timers.
									machines[i].FrameRate = FrameRate.FR_29_97;
									machineDataList[i].FrameRate = FrameRate.FR_29_97;
								}

								// set the frame count of the last successful sync
								if (machines[i].FrameRate == FrameRate.FR_29_97)
								{
									syncFrame[i] = timer.ElapsedFrames30hz;
								}
								else if (machines[i].FrameRate == FrameRate.FR_25)
								{
									syncFrame[i] = timer.ElapsedFrames25hz;
								}

								// A successful poll resets the failure count and records the timer
								// frame of this sync, which GetMachineTime uses as its base.
								failCount[i] = 0;
							}

							// sync the clock source if playing...
							if (machines[i].LastStatus == null || !machines[i].LastStatus.Playing)
							{
								OnClockSourceUpdate(new ClockSourceEventArgs(i, new TimeCode()));
							}
							else
							{
								TimeCode timeCode = new TimeCode(machines[i].LastTimecode);
								// A playing machine at timecode zero is reported as frame 1, since
								// a zero timecode is what is published for a machine that is not
								// playing.
								if (timeCode.GetTotalFrames() == 0) timeCode.Frames += 1;
								OnClockSourceUpdate(new ClockSourceEventArgs(i, timeCode));
							}
						}
					}
				}
			}
		}

		#endregion

		#region timer

		/// <summary>
		/// cue and play events are run on this handler every 2 frames
		/// </summary>
		private void timer_Elapsed(object sender, EventArgs e)
		{
			if (!MachinesDefined()) return;

			// Each timer tick wakes the pulse thread. The monitor thread is woken only while items
			// are watched, and the sync thread only while some port is on the high sync rate.
			if (pulseEvent != null) pulseEvent.Set();

			// get play items from monitoring list if necessary
			if (monitorEvent != null)
			{
				if (stopPlayItemList != null && stopPlayItemList.Count > 0)
					monitorEvent.Set();
			}

			// request a sync manager event if necessary
			if (syncEvent != null)
			{
				for (int i = 0; i < highSyncRate.Length; i++)
				{
					if (highSyncRate[i])
					{
						syncEvent.Set();
						break;
					}
				}
			}
		}

		#endregion

		#region playback and transport methods

		/// <summary>
		/// validate that machine is running otherwise throw
		/// </summary>
		private void ensureRunning()
		{
			if (!Running)
				throw new InvalidOperationException(
					"Current call is invalid in its context.  MachineHAL is not initialized.  Call Startup() on this object, and try your request again.");
		}

		/// <summary>
		/// </summary>
		/// <param name="machineFlags"></param>
		/// <param name="playItemID"></param>
		private void setPlayItemOnMachines(int playItemID, ushort machineFlags)
		{
			for (int i = 0; i < MACHINE_COUNT; i++)
			{
				if ((machineFlags & (1 << i)) > 0 && machineDataList.ContainsKey(i))
					machineDataList[i].LastPlayItem = playItemID;
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="items"></param>
		private void addPlayItemToMonitoringList(params PlayItem[] items)
		{
			if (items == null) return;
			ushort flags = 0;
			foreach (PlayItem i in items)
				if (i != null) flags |= i.MachineFlags;

			lock (playItemListLock)
			{
				// Removes any monitored item that is being replaced by id or that shares a machine
				// with the new items, because each machine is watched for only one item at a time.
				for (int i = 0; i < stopPlayItemList.Count; )
				{
					PlayItem pi = stopPlayItemList.Values[i];
					bool replaced = false;
					foreach (PlayItem item in items)
						if (item != null && item.Id == pi.Id) replaced = true;
					// if you're playing this item now, or there's a ptr
					// to this playitem in this machine, it's being replaced.  Remove it.
					if (replaced || (pi.MachineFlags & flags) > 0)
						stopPlayItemList.RemoveAt(i);
					else
						i++;
				}

				foreach (PlayItem i in items)
				{
					if (i == null) continue;
					// Adding an item whose id is still in the list would throw, which is why
					// matching ids are removed above.
					stopPlayItemList.Add(i.Id, i);
					setPlayItemOnMachines(i.Id, i.MachineFlags);
				}
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="items"></param>
		private void removePlayItemFromMonitoringList(params PlayItem[] items)
		{
			foreach (PlayItem i in items)
			{
				lock (playItemListLock)
				{
					if (stopPlayItemList.ContainsKey(i.Id))
						stopPlayItemList.Remove(i.Id);
				}

				// Clears the item id from its machines, so later monitor passes see the machine as
				// no longer holding it.
				setPlayItemOnMachines(-1, i.MachineFlags);
			}
		}

		/// <summary>
		/// Load the specified clip into the machine, if the machine is in port-turned mode.
		/// </summary>
		/// <param name="machineFlags"></param>
		/// <param name="ClipName"></param>
		public void LoadClip(ushort machineFlags, String ClipName)
		{
			ensureRunning();

			ArrayList ma = getMachinesArray(machineFlags);
			foreach (Machine m in ma)
				if (m.IsClipControlled)
				{
					IClipControl cc = (IClipControl)m;
					if (cc.ClipExists(ClipName) && !cc.ClipIsLoaded(ClipName))
						cc.LoadClip(ClipName);
				}
		}

		/// <summary>
		/// get the clip list from the machine
		/// </summary>
		/// <param name="Port"></param>
		/// <param name="Path"></param>
		/// <returns></returns>
		public String[] GetClips(int Port, String Path)
		{
			ensureRunning();
			try
			{
				if (machines[Port] != null)
					if (machines[Port].IsClipControlled)
						return ((IClipControl)machines[Port]).GetClips(Path);
				return new String[0];
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Get Clips: " + ex.Message);
				return new String[0];
			}
		}

		/// <summary>
		/// get the currently loaded clip name from the machine
		/// </summary>
		/// <param name="Port"></param>
		/// <returns></returns>
		public String GetLoadedClip(int Port)
		{
			ensureRunning();
			try
			{
				if (machines[Port] != null)
					if (machines[Port].IsClipControlled)
						return ((IClipControl)machines[Port]).GetLoadedClip();
				return String.Empty;
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Get Clips: " + ex.Message);
				return String.Empty;
			}
		}

		/// <summary>
		/// Sends the play command directly to the specified port.
		/// </summary>
		/// <param name="machineFlags"></param>
		public void Play(ushort machineFlags)
		{
			ensureRunning();

			try
			{
				lock (lockObject) Machine.SyncCommand(GetMachines(machineFlags), MachineCommand.Play, new TimeCode());

				foreach (int i in getMachinePorts(machineFlags))
					overrideStatus(i, MachineState.Playing);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Play: " + ex.Message);
			}
		}

		/// <summary>
		/// Play the specified play item.
		/// </summary>
		/// <param name="pi"></param>
		public void Play(params PlayItem[] pi)
		{
			ensureRunning();

			try
			{
				if (pi != null)
				{
					ushort machineFlags = 0;
					foreach (PlayItem i in pi)
						if (i != null)
						{
							setPlayItemOnMachines(i.Id, i.MachineFlags);
							machineFlags |= i.MachineFlags;
						}

					if (machineFlags > 0)
						Play(machineFlags);

					addPlayItemToMonitoringList(pi);
				}
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to play playItem(s): " + ex.Message);
			}
		}

		/// <summary>
		/// Cue the specified play item(s) for immediate play.  Any timecode
		/// at or before the given item's time will snap back to the out cue time instead of the in.
		/// </summary>
		/// <param name="pi"></param>
		public void Cue(params PlayItem[] pi)
		{
			Cue(0, pi);
		}

		/// <summary>
		/// Cue the specified play item(s) for immediate play.  Any timecode
		/// at or before the given item's time will snap back to the out cue time instead of the in.
		/// </summary>
		/// <param name="pi"></param>
		public void Cue(int jumpFromOut, params PlayItem[] pi)
		{
			ensureRunning();

			try
			{
				if (pi != null)
					foreach (PlayItem i in pi)
					{
						if (i.InTime == null) { continue; }
						TimeCode tc;

						// A positive jumpFromOut cues to that many units before the out time
						// instead of to the in time minus preroll.
						if (jumpFromOut > 0)
							tc = i.OutTime.Subtract(
								0,
								0,
								jumpFromOut, 0);
						else
							tc = i.InTime.Subtract(i.PrerollFrames);

						lock (lockObject)
						{
							foreach (Machine m in GetMachines(i.MachineFlags))
							{
								if (m != null)
								{
									// Each machine takes the item frame rate before cueing, so the
									// timer used for its elapsed frames matches the item.
									m.FrameRate = i.FPS;
									if (
										i.ClipName != String.Empty
										&& i.ClipName != null
										&& m.IsClipControlled
										)
										((IClipControl) m).LoadClip(i.ClipName);
								}
							}

							Cue(i.MachineFlags, tc);
						}

						setPlayItemOnMachines(i.Id, i.MachineFlags);
						foreach (int j in getMachinePorts(i.MachineFlags))
							overrideStatus(j, MachineState.Cueing);
					}
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Cue Play Item(s): " + ex.Message);
			}
		}

		/// <summary>
		/// cue the specified play items in a loop
		/// </summary>
		/// <param name="pi"></param>
		public void CueLoop(params PlayItem[] pi)
		{
			ensureRunning();
			if (pi == null) return;
			try
			{
				ushort machineFlags = 0;
				foreach (PlayItem i in pi)
					if (i != null)
						machineFlags |= i.MachineFlags;

				foreach (PlayItem i in pi)
				{
					if (i != null)
					{
						foreach (Machine m in getMachinesArray(i.MachineFlags))
						{
							if (m != null)
							{
								// ignore null machines
								if (m.IsLoopable)
								{
									lock (lockObject)
									{
										((ILoopable)m).CueLoop(i.InTime, i.OutTime);
										setPlayItemOnMachines(i.Id, i.MachineFlags);
									}
									// note that in this intance we do not use the 
									// addPlayItem method because we're not monitoring these items.
								}
								// ignore machines which are not loopable.
							}
						}
					}
				}
				// note: this is out of the loops because we may have specified in and outtimes/ids that 
				// are common to machine zero and machine 1, but on different machines.  Therefore,
				// we are overriding all of the machines into a cueing state, and THEN overriding
				// that with a different ID if necessary.
				foreach (int i in getMachinePorts(machineFlags))
					overrideStatus(i, MachineState.Cueing);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Cue specified play item(s) for loop: " + ex.Message);
			}
		}

		/// <summary>
		/// Play the specified items in a loop
		/// </summary>
		/// <param name="pi"></param>
		public void PlayLoop(params PlayItem[] pi)
		{
			ensureRunning();

			if (pi == null) return;

			try
			{
				ushort machineFlags = 0;
				foreach (PlayItem i in pi)
				{
					if (i == null) continue;
					setPlayItemOnMachines(i.Id, i.MachineFlags);
					machineFlags |= i.MachineFlags;
				}

				foreach (Machine m in getMachinesArray(machineFlags))
				{
					if (m != null)
					{
						if (m.IsLoopable)
						{
							lock (lockObject)
							{
								((ILoopable)m).PlayLoop();
							}
						}
					}
				}

				foreach (int i in getMachinePorts(machineFlags))
					overrideStatus(i, MachineState.Playing);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Play play items in a loop: " + ex.Message);
			}
		}




		/// <summary>
		/// Cue the specified machine(s) to rest at the specified TimeCode.
		/// </summary>
		/// <param name="machineFlags"></param>
		/// <param name="time"></param>
		public void Cue(ushort machineFlags, TimeCode time)
		{
			ensureRunning();

			try
			{
				if (machineFlags == 0 || time == null) return;
				lock (lockObject) Machine.SyncCommand(GetMachines(machineFlags), MachineCommand.CueTo, time);

				// Cueing turns on the high sync rate so the cue position is polled quickly until
				// the machine settles.
				for (int i = 0; i < MACHINE_COUNT; i++)
					if ((machineFlags & (1 << i)) > 0)
						highSyncRate[i] = true;
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to cue machine(s): " + ex.Message);
			}
		}

		/// <summary>
		/// stop the specified playitem.  If you need to preserve a monitored
		/// play item, exclude it from this list.
		/// </summary>
		/// <param name="pi"></param>
		public void Stop(params PlayItem[] pi)
		{
			ensureRunning();

			try
			{
				if (pi != null)
				{
					ushort stopFlags = 0;
					foreach (PlayItem i in pi)
					{
						if (i != null)
						{
							stopFlags |= i.MachineFlags;
							removePlayItemFromMonitoringList(i);
						}
					}
					if (stopFlags > 0)
					{
						lock (lockObject)
						{
							Stop(stopFlags);
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Stop play item(s): " + ex.Message);
			}
		}

		/// <summary>
		/// Stop the specified machine(s)
		/// </summary>
		/// <param name="machineFlags"></param>
		public void Stop(ushort machineFlags)
		{
			ensureRunning();

			try
			{
				lock (lockObject)
					Machine.SyncCommand(
						GetMachines(machineFlags),
						MachineCommand.Stop,
						new TimeCode());

				// Polls the machines right after stopping so their cached timecode and status are
				// fresh.
				sync(machineFlags);

				foreach (int i in getMachinePorts(machineFlags))
					overrideStatus(i, MachineState.Stopped);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to stop machine(s): " + ex.Message);
			}
		}

		/// <summary>
		/// Fast forward the specified machine(s)
		/// </summary>
		/// <param name="machineFlags"></param>
		public void FastForward(ushort machineFlags)
		{
			ensureRunning();

			try
			{
				lock (lockObject) Machine.SyncCommand(GetMachines(machineFlags), MachineCommand.FastForward, null);
				highSyncRate[getFirstMachine(machineFlags)] = true;

				foreach (int i in getMachinePorts(machineFlags))
					overrideStatus(i, MachineState.Unknown);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Fast Forward machine(s): " + ex.Message);
			}
		}

		/// <summary>
		/// rewind the specified machine(s)
		/// </summary>
		/// <param name="machineFlags"></param>
		public void Rewind(ushort machineFlags)
		{
			ensureRunning();

			try
			{
				lock (lockObject) Machine.SyncCommand(GetMachines(machineFlags), MachineCommand.Rewind, null);
				highSyncRate[getFirstMachine(machineFlags)] = true;

				foreach (int i in getMachinePorts(machineFlags))
					overrideStatus(i, MachineState.Unknown);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to rewind play item(s): " + ex.Message);
			}
		}


		public void Still(ushort MachineFlags)
		{
			ensureRunning();

			try
			{
				lock (lockObject) Machine.SyncCommand(GetMachines(MachineFlags), MachineCommand.Still, null);
				sync(MachineFlags);

				foreach (int i in getMachinePorts(MachineFlags))
					overrideStatus(i, MachineState.Paused);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to Still machine(s): " + ex.Message);
			}
		}

		public void Shuttle(int Multiplier, ushort MachineFlags)
		{
			ensureRunning();

			try
			{
				foreach (int i in getMachinePorts(MachineFlags))
				{
					if (machines[i] != null)
					{
						if (Multiplier == 0)
						{
							lock (lockObject)
							{
								// Still is given the full flag set, so a zero multiplier stills
								// every flagged machine once for each defined port in it.
								Still(MachineFlags);
							}
						}
						else
						{
							lock (lockObject)
							{
								machines[i].Shuttle(Multiplier);
							}
							highSyncRate[getFirstMachine(MachineFlags)] = true;

							foreach (int j in getMachinePorts(MachineFlags))
								overrideStatus(j, MachineState.Unknown);
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Failed to shuttle machine: " + ex.Message);
			}
		}

		/// <summary>
		/// get a list of machine ports given a set of flags
		/// </summary>
		/// <param name="MachineFlags"></param>
		/// <returns></returns>
		private int[] getMachinePorts(ushort MachineFlags)
		{
			List<int> ports = new List<int>();
			for (int i = 0; i < MACHINE_COUNT; i++)
				if ((MachineFlags & (1 << i)) > 0)
					ports.Add(i);

			if (ports.Count > 0) return ports.ToArray();
			return new int[0];
		}

		#endregion

		#region data methods

		/// <summary>
		/// Get the flags for the given array of Machine objects
		/// </summary>
		/// <param name="Machines"></param>
		/// <returns></returns>
		public ushort GetFlagsFromMachines(Machine[] Machines)
		{
			ushort flags = 0;
			foreach (Machine m in Machines)
				if (m != null)
					flags |= (ushort)(1 << m.Port);
			return flags;
		}

		/// <summary>
		/// Get the flags for the given array of machines
		/// </summary>
		/// <param name="Machines"></param>
		/// <returns></returns>
		public ushort GetFlagsFromMachines(ArrayList Machines)
		{
			ushort flags = 0;
			if (Machines != null)
			{
				foreach (Machine m in Machines)
					if (m != null)
						flags |= (ushort)(1 << m.Port);
			}
			return flags;
		}

		/// <summary>
		/// generate machine data using the most previously defined values known to the machines
		/// </summary>
		/// <returns></returns>
		protected ArrayList generateMachinesData()
		{
			if (machines == null) return new ArrayList(MACHINE_COUNT);

			ArrayList result = new ArrayList(MACHINE_COUNT);
			for (int i = 0; i < MACHINE_COUNT; i++)
			{
				MachineData d = GetMachineData(i);
				if (d != null) result.Add(d);
			}
			return result;
		}

		public SortedList<int, MachineData> GetMachinesData()
		{
			SortedList<int, MachineData> md = new SortedList<int, MachineData>();
			foreach (KeyValuePair<int, MachineData> m in machineDataList)
				md.Add(m.Key, m.Value);

			return md;
		}

		/// <summary>
		/// get the MachineData for a single port
		/// </summary>
		/// <param name="Port"></param>
		/// <returns></returns>
		public MachineData GetMachineData(int Port)
		{
			if (Port >= 0 && Port < MACHINE_COUNT)
			{
				if (machines[Port] != null && machineDataList.ContainsKey(Port))
					return new MachineData(machineDataList[Port]);
			}
			return null;
		}

		/// <summary>
		/// Set data for the port given in the data, replacing any machine on that port.
		/// </summary>
		/// <param name="Data"></param>
		public void SetMachineData(MachineData Data)
		{
			AddMachine(Data);
		}

		#endregion

		#region internal methods
		/// <summary>
		/// get an array of machines from the collection
		/// </summary>
		/// <param name="MachineFlags"></param>
		/// <returns></returns>
		private Machine[] GetMachines(ushort MachineFlags)
		{
			ArrayList a = getMachinesArray(MachineFlags);
			if (a.Count > 0)
			{
				Machine[] ms = new Machine[a.Count];
				for (int i = 0; i < ms.Length; i++) ms[i] = (Machine)a[i];
				return ms;
			}
			else return new Machine[0];
		}

		/// <summary>
		/// get an arraylist of the defined machines for the given flags
		/// </summary>
		/// <param name="MachineFlags"></param>
		/// <returns></returns>
		private ArrayList getMachinesArray(ushort MachineFlags)
		{
			ArrayList m = new ArrayList();

			for (int i = 0; i < MACHINE_COUNT; i++)
			{
				if ((MachineFlags & (1 << i)) != 0) // masks the current port specified
					if (machines[i] != null) // adds the machine
						m.Add(machines[i]);
			}
			return m;
		}


		/// <summary>
		/// Determines whether any machines are defined on this controller instance
		/// </summary>
		/// <returns></returns>
		public bool MachinesDefined()
		{
			return MachinesDefinedCount() > 0;
		}

		/// <summary>
		/// returns the number of machines which are currently defined
		/// </summary>
		/// <returns></returns>
		public int MachinesDefinedCount()
		{
			int count = 0;
			for (int i = 0; i < MACHINE_COUNT; i++)
				if (machines[i] != null)
					count++;
			return count;
		}

		/// <summary>
		/// overrides a sync for a given machine, adjusting the status.
		/// For example, when sent a cue command, we must overrride the
		/// Playing status until the machine returns a Cuing status
		/// </summary>
		/// <param name="Port"></param>
		/// <param name="NewStatus"></param>
		private void overrideStatus(int Port, MachineState NewStatus)
		{
			if (Port >= 0 && Port < MACHINE_COUNT)
			{
				if (machines[Port] != null)
				{
					if (machines[Port].LastStatus != null)
					{
						switch (NewStatus)
						{
							case MachineState.Paused:
								machines[Port].LastStatus.Playing = false;
								machines[Port].LastStatus.Stopped = false;
								machines[Port].LastStatus.Still = true;
								break;
							case MachineState.Playing:
								machines[Port].LastStatus.Playing = true;
								machines[Port].LastStatus.Stopped = false;
								machines[Port].LastStatus.Still = false;
								// Resetting syncFrame makes the timecode estimate in
								// GetMachineTime count from this moment.
								syncFrame[Port] = machines[Port].FrameRate == FrameRate.FR_29_97 ? timer.ElapsedFrames30hz : timer.ElapsedFrames25hz;
								break;
							// Every state other than Paused and Playing, including Cueing and
							// Unknown, is cached as Stopped.
							default:
								machines[Port].LastStatus.Playing = false;
								machines[Port].LastStatus.Stopped = true;
								machines[Port].LastStatus.Still = false;
								break;
						}
					}
				}
			}
		}
		#endregion
		#endregion
		#endregion
	}
}
