/*
 * Mirrors the time code and transport status of one machine port, numbered 0 to 7, from a
 * SystemManagerClient, and forwards transport commands to it. Startup subscribes to the client's
 * local and remote drawing updates. Each update, and each explicit sync, looks up the machine
 * whose Port matches and copies its time and status into cached objects under dataLock. GetTime
 * and GetStatus read those caches rather than querying the client. Command methods send on a
 * thread pool thread and then resync, while Shutdown detaches and resets the port, which clears
 * the caches.
 */
using System;
using System.Collections;
using System.Threading;

using Calrevel.Common;

using FENVAVEL.Data;

namespace Calrevel.Peripherals.MachineControl
{
    public class HiResClock
    {
        #region Construct/Destruct and Operational Code

        /// <summary>
        /// The caches are created up front so the getters and CopyFrom calls have objects to work
        /// on before the first sync.
        /// </summary>
        public HiResClock()
        {
            lastStatus = new MachineStatus();
            lastTime = new TimeCode();
        }

        /// <summary>
        /// Shutdown runs first so that calling Startup again detaches the handlers from the
        /// previous client before attaching them to the new one. A null client leaves the clock
        /// detached.
        /// </summary>
        public void Startup(Net.SystemManagerClient smc)
        {
            Shutdown();

            this.smc = smc;

            if (smc != null)
            {
                smc.LocalDrawingUpdate += smc_LocalDrawingUpdate;
                smc.RemoteDrawingUpdate += smc_RemoteDrawingUpdate;
            }
        }

        /// <summary>
        /// Setting Port to -1 goes through the setter, which resets the caches if the port changed
        /// and calls sync. With smc already null, that sync does nothing.
        /// </summary>
        public void Shutdown()
        {
            if (smc != null)
            {
                smc.LocalDrawingUpdate -= smc_LocalDrawingUpdate;
                smc.RemoteDrawingUpdate -= smc_RemoteDrawingUpdate;
                smc = null;
            }

            Port = -1;
        }

        #endregion Construct/Destruct

        #region Networking

        int __port = -1;

        /// <summary>
        /// Values outside 0 to 7 are stored as -1. The change check compares against the raw value,
        /// so setting 9 while already at -1 still resets the caches. The setter then syncs at once
        /// so the caches reflect the new port.
        /// </summary>
        public int Port
        {
            get { return __port; }
            set
            {
                int oldPort = __port;

                if (value < 0 || value > 7)
                    __port = -1;
                else
                    __port = value;

                if (oldPort != value)
                {
                    lastTime = new TimeCode();
                    lastStatus = new MachineStatus();
                }

                sync();
            }
        }

        /// <summary>
        /// One bit per port: port 3 gives 1 &lt;&lt; 3 = 8. With no port the mask is 0, and the
        /// command methods then return without sending anything.
        /// </summary>
        protected ushort machineFlags
        {
            get
            {
                if (Port == -1)
                    return 0;

                return (ushort)(1 << Port);
            }
        }

        /// <summary>
        /// The client is read into a local once, so a Shutdown that nulls smc partway through does
        /// not change which client this call uses.
        /// </summary>
        protected void sync()
        {
            Net.SystemManagerClient client = smc;
            if (client != null)
                sync(client.GetDrawingData(client.CurrentAccessType));
        }

        private FrameRate fieldRate;
        /// <summary>
        /// failCount counts consecutive updates in which the matching machine lacked a time or a
        /// status. A successful copy sets it back to 0.
        /// </summary>
        private const int MAX_FAIL_COUNT = 1;

        /// <summary>
        /// The first machine with a matching Port wins. With no valid port, no client or no match,
        /// the caches become a stopped status and a zero time code, and failCount is left as it
        /// was. Values are copied into the existing cache objects rather than replacing the
        /// references.
        /// </summary>
        protected void sync(Net.DrawingData data)
        {
            Net.DrawingDataMachine machine = null;

            foreach(Net.DrawingDataMachine m in data.Machines)
            {
                if(m.Port == Port)
                {
                    machine = m;
                    break;
                }
            }

            if(Port < 0 || Port > 7 || smc == null || machine == null)
            {
                lock (dataLock)
                {
                    lastStatus.CopyFrom(new MachineStatus());
                    lastStatus.Stopped = true;
                    lastTime.CopyFrom(new TimeCode(0, 0, 0, 0));
                }
            }
            else
            {
                MachineStatus status = machine.Status;
                TimeCode time = machine.Time;

                if (time != null && status != null && data != null)
                {
                    lock (dataLock)
                    {
                        fieldRate = time.FPS;
                        lastTime.CopyFrom(time);
                        lastStatus.CopyFrom(status);
                        failCount = 0;
                    }
                }
                else
                    failCount++;
            }
        }
       
		/// <summary>
		/// Returns null when there is no valid port or client. While playing with failCount below
		/// MAX_FAIL_COUNT, which here means 0, it returns a copy taken under the lock; otherwise it
		/// returns the cached instance itself.
		/// </summary>
		public TimeCode GetTime()
        {
            if (Port < 0 || Port > 7 || smc == null)
                return null;

            if (failCount < MAX_FAIL_COUNT && lastStatus.Playing)
            {
                TimeCode t = new TimeCode();
                lock (dataLock) { t.CopyFrom(lastTime); }
                return t;
            }

            return lastTime;
        }

        /// <summary>
        /// Once failCount exceeds MAX_FAIL_COUNT, meaning two or more consecutive failures, a fresh
        /// stopped status is returned. Otherwise the caller gets a copy, so changing it leaves the
        /// cache untouched.
        /// </summary>
        public MachineStatus GetStatus()
        {
            MachineStatus ms = new MachineStatus();

            if (failCount > MAX_FAIL_COUNT || lastStatus == null)
            {
                ms.Stopped = true;
                return ms;
            }

            lock (dataLock)
            {
                ms.CopyFrom(lastStatus);
            }

            return ms;
        }

        /// <summary>
        /// Turns a mask into ascending port indices, checking only the low 8 bits. For example,
        /// 0x0005 gives [0, 2], and a zero mask gives an empty array.
        /// </summary>
        private int[] getMachinePorts(ushort MachineFlags)
        {
            ArrayList portList = new ArrayList();
            for (int i = 0; i < 8; i++ )
            {
                if ((MachineFlags & (1 << i)) > 0)
                {
                    portList.Add(i);
                }
            }

            if (portList.Count > 0)
                return (int[])portList.ToArray(Type.GetType("System.Int32"));
            
            return new int[0];
        }

        /// <summary>
        /// Flags may select several ports at once. The command runs asynchronously, so this returns
        /// before the machine acts. The following sync refreshes only this clock's own port,
        /// whatever Flags selected.
        /// </summary>
        public void Cue(ushort Flags, TimeCode Timecode)
        {
            if (smc == null || Flags <= 0)
                return;

            Net.SystemManagerClient client = smc;
            ThreadPool.QueueUserWorkItem((object state) =>
            {
                client.MachineManager.MachineCommand(client.CurrentAccessType, MachineCommand.CueTo, Flags, Timecode);
                sync();
            });
        }

        /// <summary>
        /// Like the other parameterless overloads, this targets only this clock's port through
        /// machineFlags.
        /// </summary>
        public void Cue(TimeCode Timecode)
        {
            Cue(machineFlags, Timecode);
        }

        public void Stop(ushort MachineFlags)
        {
            if (smc == null || MachineFlags <= 0)
                return;

            Net.SystemManagerClient client = smc;
            ThreadPool.QueueUserWorkItem((object state) =>
            {
                client.MachineManager.MachineCommand(client.CurrentAccessType, MachineCommand.Stop, MachineFlags, null);
                sync();
            });
        }

        public void Stop()
        {
            Stop(machineFlags);
        }

        public void Still(ushort MachineFlags)
        {
            if (smc == null || MachineFlags <= 0)
                return;

            Net.SystemManagerClient client = smc;
            ThreadPool.QueueUserWorkItem((object state) =>
            {
                client.MachineManager.MachineCommand(client.CurrentAccessType, MachineCommand.Still, MachineFlags, null);
                sync();
            });
        }

        public void Still()
        {
            Still(machineFlags);
        }

        public void Play(ushort MachineFlags)
        {
            if (smc == null || MachineFlags <= 0)
                return;

            Net.SystemManagerClient client = smc;
            ThreadPool.QueueUserWorkItem((object state) =>
            {
                client.MachineManager.MachineCommand(client.CurrentAccessType, MachineCommand.Play, MachineFlags, null);
                sync();
            });
        }

        public void Play()
        {
            Play(machineFlags);
        }

        public void FastForward(ushort MachineFlags)
        {
            if (smc == null || MachineFlags <= 0)
                return;

            Net.SystemManagerClient client = smc;
            ThreadPool.QueueUserWorkItem((object state) =>
            {
                client.MachineManager.MachineCommand(client.CurrentAccessType, MachineCommand.FastForward, MachineFlags, null);
                sync();
            });
        }

        public void FastForward()
        {
            FastForward(machineFlags);
        }

        public void Rewind(ushort MachineFlags)
        {
            if (smc == null || MachineFlags <= 0)
                return;

            Net.SystemManagerClient client = smc;
            ThreadPool.QueueUserWorkItem((object state) =>
            {
                client.MachineManager.MachineCommand(client.CurrentAccessType, MachineCommand.Rewind, MachineFlags, null);
                sync();
            });
        }

        public void Rewind()
        {
            Rewind(machineFlags);
        }

        /// <summary>
        /// Multiplier travels as the command argument, in the slot where Cue passes a time code and
        /// the others pass null.
        /// </summary>
        public void Shuttle(int Multiplier, ushort MachineFlags)
        {
            if (smc == null || MachineFlags <= 0)
                return;

            Net.SystemManagerClient client = smc;
            ThreadPool.QueueUserWorkItem((object state) =>
            {
                client.MachineManager.MachineCommand(client.CurrentAccessType, MachineCommand.Shuttle, MachineFlags, Multiplier);
                sync();
            });
        }

        public void Shuttle(int Multiplier)
        {
            Shuttle(Multiplier, machineFlags);
        }

        #endregion Networking

        #region SystemManagerClient Changes

        Net.SystemManagerClient smc = null;

        /// <summary>
        /// Local updates are applied only in Local access mode, and remote updates only in Remote
        /// or Both. Events for the side not in use are ignored.
        /// </summary>
        private void smc_LocalDrawingUpdate(object sender, Net.DrawingData e)
        {
            if (smc == null)
                return;

            if (smc.CurrentAccessType != Net.AccessType.Local)
                return;

            drawingDataUpdate(e);
        }

        private void smc_RemoteDrawingUpdate(object sender, Net.DrawingData e)
        {
            if (smc == null)
                return;

            if (smc.CurrentAccessType != Net.AccessType.Remote && smc.CurrentAccessType != Net.AccessType.Both)
                return;

            drawingDataUpdate(e);
        }

        private void drawingDataUpdate(Net.DrawingData data)
        {
            sync(data);
        }

        #endregion SystemManagerClient Changes

        private object syncLock = new object();
        /// <summary>
        /// Guards copies into and out of lastTime and lastStatus between the update handlers, the
        /// thread pool syncs and the getters.
        /// </summary>
        private object dataLock = new object();
        private int failCount = 0;
        private TimeCode lastTime = null;
        private MachineStatus lastStatus = null;
    }
}
