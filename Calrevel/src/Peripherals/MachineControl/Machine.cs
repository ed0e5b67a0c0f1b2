/*
 * Provides the shared base for machine-control devices and a reflection-based factory that builds
 * them by type name. A static constructor scans the executing assembly and registers every
 * concrete type implementing IMachine under its simple name, and Create instantiates one of those
 * types from a MachineData record. Subclasses send commands through transmit and retrieve, which
 * serialize access on the transport's SyncRoot, retry up to three times and run replies through
 * the checksum, fail-code and acknowledgement hooks in that order. SyncCommand groups machines
 * that can share a multicast transport, then lets one machine per group send the command to every
 * port in its group.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

using FENVAVEL.Logging;

using Calrevel.Common;
using Calrevel.Peripherals;
using Calrevel.Peripherals.Transports;
using FENVAVEL;
using FENVAVEL.Serialization;

namespace Calrevel.Peripherals.MachineControl
{
    public abstract class Machine : IMachine
    {
        /// <summary>
        /// Mirrors the serial port number when the transport is a SourceMasterSerialPort; the
        /// constructor and the Port setter keep the two in step.
        /// </summary>
        protected int port;
        /// <summary>
        /// Destination transports used while multicastMode is on; SyncCommand fills this with every
        /// member of a group, including the sending machine itself.
        /// </summary>
        protected IEnumerable<IMulticastTransport> multicastPorts;
        protected FENVAVEL.Data.FrameRate frameRate;
        /// <summary>
        /// Registry of machine types keyed by simple type name, shared by all instances and filled
        /// by loadMachineList.
        /// </summary>
        protected static SortedList<string, Type> loadedMachines;
        protected MachineStatus lastStatus;
        protected TimeCode lastTimecode;
        /// <summary>
        /// serialTimeout is handed to every Retrieve call as its timeout; both values are stored as
        /// bytes, so they range from 0 to 255.
        /// </summary>
        byte serialTimeout = 20, delayBetweenCommands = 16;
        protected bool multicastMode = false;
        /// <summary>
        /// When set, transmit expects a reply of exactly this length and checks it against these
        /// bytes; when null, transmit sends without waiting for a reply.
        /// </summary>
        byte[] successResponse;

        protected byte SerialTimeout
        {
            get { return serialTimeout; }
            set { serialTimeout = value; }
        }

        protected byte DelayBetweenCommands
        {
            get { return delayBetweenCommands; }
            set { delayBetweenCommands = value; }
        }
        public int Port
        {
            get { return port; }
            // Also pushes the new value into a SourceMasterSerialPort transport, so the field and
            // the transport cannot drift apart.
            set
            {
                port = value;
                if (transport is SourceMasterSerialPort)
                    ((SourceMasterSerialPort)transport).Port = value;
            }
        }
        public ITransport Transport { get { return transport; } }


        protected byte[] SuccessResponse
        {
            get { return successResponse; }
            set { successResponse = value; }
        }
        public virtual FENVAVEL.Data.FrameRate FrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        protected ITransport transport;

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlSerializer(false)]
        public TimeCode LastTimecode
        {
            get { return lastTimecode; }
        }
        [XmlSerializer(false)]
        public MachineStatus LastStatus
        {
            get { return lastStatus; }
        }

        /// <summary>
        /// Capabilities come from the runtime type, so a subclass gains them by implementing the
        /// interface, with no flag to set.
        /// </summary>
        public bool IsLoopable { get { return (this is ILoopable); } }
        public bool IsClipControlled { get { return (this is IClipControl); } }


        /// <summary>
        /// Checks run in a fixed order, checksum, then fail code, then acknowledgement (only when
        /// requested), and the first failing check supplies the message, prefixed with the
        /// machine's port.
        /// </summary>
        private bool validateResponse(byte[] receiveData, bool checkAcknolegment, out string errorMessage)
        {
            string resultString = null;

            if (!validateChecksum(receiveData, out resultString))
            {
                errorMessage = $"Machine Port {port}: {resultString}";
                return false;
            }

            if (!checkForFailCode(receiveData, out resultString))
            {
                errorMessage = $"Machine Port {port}: {resultString}";
                return false;
            }

            if (checkAcknolegment)
            {
                if (!validateAck(receiveData, out resultString))
                {
                    errorMessage = $"Machine Port {port}: {resultString}";
                    return false;
                }
            }

            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Returns true as soon as one of up to three attempts succeeds. With a SuccessResponse,
        /// each attempt waits for a reply of that length and validates it, acknowledgement
        /// included; without one, a successful send is enough.
        /// </summary>
        protected virtual bool transmit(byte[] txBuf)
        {
            if (transport == null)
                return false;
            string error = null;

            // Holding SyncRoot for all attempts keeps another machine sharing this transport from
            // interleaving its bytes between a send and its reply.
            lock (transport.SyncRoot)
            {
                // Sized to the expected reply so that Retrieve, using TerminationType.Length,
                // stops after exactly that many bytes.
                byte[] rx = successResponse != null ? new byte[successResponse.Length] : null;
                for (int i = 0; i < 3; i++)
                {
                    if (successResponse != null)
                    {
                        if (multicastMode && multicastPorts != null)
                        {
                            var multicastTransport = transport as IMulticastTransport;
                            if (multicastTransport.Retrieve(txBuf, rx, TerminationType.Length, rx.Length, serialTimeout, multicastPorts))
                            {
                                if (rx != null && validateResponse(rx, true, out error))
                                {
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            if (transport.Retrieve(txBuf, rx, TerminationType.Length, rx.Length, SerialTimeout))
                            {
                                if (rx != null && validateResponse(rx, true, out error))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (multicastMode && multicastPorts != null)
                        {
                            var multicastTransport = transport as IMulticastTransport;
                            if (multicastTransport.Transmit(txBuf, multicastPorts))
                                return true;
                        }
                        else
                        {
                            if (transport.Transmit(txBuf))
                                return true;
                        }
                    }
                }
            }
            // Only the error from the last failed validation is logged, once, after all attempts
            // are used up; a failed Retrieve alone leaves nothing to log.
            if (!string.IsNullOrEmpty(error))
                TraceQueue.Warn(this, error);
            return false;
        }

        /// <summary>
        /// Sends txBuf and reads a reply into ReceiveBuffer, trying up to three times under the
        /// transport lock. The multicast path reads ReceiveBuffer.Length bytes and also checks the
        /// acknowledgement. The single-port path passes TerminationCharacter as the length
        /// argument, skips the acknowledgement check, and logs a warning after each failed
        /// validation.
        /// </summary>
        protected virtual bool retrieve(byte[] txBuf, byte[] ReceiveBuffer, byte TerminationCharacter)
        {
            if (transport == null)
                return false;

            lock (transport.SyncRoot)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (multicastMode && multicastPorts != null)
                    {
                        var multicastTransport = transport as IMulticastTransport;
                        if (multicastTransport.Retrieve(txBuf, ReceiveBuffer, TerminationType.Length, ReceiveBuffer.Length, serialTimeout, multicastPorts))
                        {
                            if (validateResponse(ReceiveBuffer, true, out string error))
                                return true;
                        }
                    }
                    else
                    {
                        if (transport.Retrieve(txBuf, ReceiveBuffer, TerminationType.Length, TerminationCharacter, serialTimeout))
                        {
                            if (validateResponse(ReceiveBuffer, false, out string error))
                            {
                                return true;
                            }
                            if (!string.IsNullOrEmpty(error))
                                TraceQueue.Warn(this, error);
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the buffer's own length as the value passed on to the single-port Retrieve, so the
        /// read stops once the buffer is full.
        /// </summary>
        protected virtual bool retrieve(byte[] txBuf, byte[] ReceiveBuffer)
        {
            return retrieve(txBuf, ReceiveBuffer, (byte)(ReceiveBuffer.Length));
        }

        /// <summary>
        /// A null buffer fails. With no SuccessResponse configured, any reply passes. A reply of
        /// the same length is compared byte by byte, and the first differing byte fails it.
        /// </summary>
        protected virtual bool validateAck(byte[] Data, out string response)
        {
            response = string.Empty;
            if (Data == null)
            {
                response = "Supplied data in validateAck cannot be null";
                return false;
            }
            if (SuccessResponse != null)
            {
                if (SuccessResponse.Length == Data.Length)
                {
                    for (int i = 0; i < Data.Length; i++)
                    {
                        if (Data[i] != SuccessResponse[i])
                        {
                            response = "Machine did not return the expected success response";
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Hook for subclasses whose protocol carries a checksum; the base accepts every reply.
        /// </summary>
        protected virtual bool validateChecksum(byte[] Data, out string result)
        {
            result = string.Empty;
            return true;
        }

        /// <summary>
        /// Hook for subclasses to spot a device error reply; the base reports none.
        /// </summary>
        protected virtual bool checkForFailCode(byte[] Data, out string result)
        {
            result = string.Empty;
            return true;
        }

        /// <summary>
        /// Commands default to false ("not supported") so that subclasses only override what their
        /// device can do.
        /// </summary>
        public virtual bool Play() { return false; }

        public virtual bool Shuttle(int Multiplier) { return false; }

        public virtual bool Stop() { return false; }

        public virtual bool CueTo(TimeCode CuePoint) { return false; }

        public virtual bool CueTo(TimeCode InPoint, TimeCode OutPoint) { return false; }

        /// <summary>
        /// A machine without a distinct still command falls back to Stop unless it overrides this.
        /// </summary>
        public virtual bool Still() { return Stop(); }

        public virtual bool Rewind() { return false; }

        public virtual bool FastForward() { return false; }

        public virtual bool Eject() { return false; }

        public virtual MachineStatus GetStatus() { return null; }

        public virtual TimeCode GetTime() { return null; }

        /// <summary>
        /// Runs once before first use of Machine, so the registry is filled before GetMachineList
        /// or Create can read it.
        /// </summary>
        static Machine()
        {
            loadMachineList();
        }

        /// <summary>
        /// Returns the registered names in the SortedList's key order, i.e. sorted rather than in
        /// assembly order.
        /// </summary>
        public static string[] GetMachineList()
        {
            string[] result = new string[loadedMachines.Count];
            for (int i = 0; i < loadedMachines.Count; i++)
                result[i] = loadedMachines.Keys[i];
            return result;
        }

        /// <summary>
        /// Returns null when data is null, the MachineType name is not registered, no usable
        /// constructor exists, the transport cannot be created, or construction throws; exceptions
        /// are logged, not rethrown.
        /// </summary>
        public static Machine Create( MachineData data, bool isVirtual = false)
        {
            if (data == null)
                return null;
            try
            {
                // locate the machine type for the requested machine
                Type machineType = null;
                if (loadedMachines.ContainsKey(data.MachineType))
                {
                    machineType = loadedMachines[data.MachineType];
                }
                if (machineType == null)
                    return null;

                // create the machine instance, preferring a constructor that takes a transport
                Machine machine = null;
                // A virtual machine replaces the requested type entirely, though the name must
                // still be registered for this point to be reached.
                if (isVirtual)
                {
                    machine = new Virtual();
                }
                else
                {
                    // A constructor taking ITransport wins; if CreateTransport then returns null
                    // the result is null, with no fallback to the parameterless constructor.
                    ConstructorInfo constructor = machineType.GetConstructor(new Type[] { typeof(ITransport) });
                    if (constructor != null)
                    {
                        ITransport transport = data.Transport.CreateTransport();
                        if (transport != null)
                            machine = (Machine)constructor.Invoke(new object[] { transport });
                    }
                    else
                    {
                        constructor = machineType.GetConstructor(Type.EmptyTypes);
                        if (constructor != null)
                            machine = (Machine)constructor.Invoke(new object[0]);
                    }
                }
                // configure the machine per its data
                if (machine != null)
                {
                    // Set after construction, so the Port setter overwrites any port the
                    // constructor read from a SourceMasterSerialPort with the configured value.
                    machine.Port = data.Port;
                    machine.Name = data.Name;
                    machine.FrameRate = data.FrameRate;

                }
                return machine;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(typeof(Machine), "Failed to create machine: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Rescans the assembly; names already present keep their first type, and nothing is ever
        /// removed.
        /// </summary>
        public static void Refresh()
        {
            loadMachineList();
        }

        /// <summary>
        /// GetInterfaces includes interfaces inherited through base classes, so every concrete
        /// subclass of Machine qualifies along with any direct IMachine implementer. Two types with
        /// the same simple name in different namespaces collide, and the first one found is kept.
        /// </summary>
        private static void loadMachineList()
        {
            if (loadedMachines == null)
                loadedMachines = new SortedList<string, Type>();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string name = string.Empty;
            foreach (Type type in assembly.GetTypes())
            {
                // A failure on one type is logged with that type's name, and scanning continues
                // with the next.
                try
                {
                    name = type.Name;
                    if (type.IsAbstract || type.IsInterface)
                    {
                        continue;
                    }
                    foreach (Type type2 in type.GetInterfaces())
                    {
                        if (type2.Equals(typeof(IMachine)))
                        {
                            if (!loadedMachines.ContainsKey(type.Name))
                                loadedMachines.Add(type.Name, type);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceQueue.Error(typeof(Machine), "Failure in load machine type function" + name + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Subclasses that create their own transport must define a parameterless constructor;
        /// Create uses it when no ITransport constructor exists.
        /// </summary>
        protected Machine(ITransport transport)
        {
            this.transport = transport;

            if (transport is SourceMasterSerialPort)
                port = ((SourceMasterSerialPort)transport).Port;
        }

        /// <summary>
        /// Call to start communication with a machine
        /// </summary>
        public virtual void Startup()
        {
            if (transport != null)
                transport.Startup();
        }

        /// <summary>
        /// Call to stop communicating with a machine
        /// </summary>
        public virtual void Shutdown()
        {
            if (transport != null)
                transport.Shutdown();
        }

        /// <summary>
        /// Sends one command per group rather than per machine, and ignores the command results.
        /// Only the first machine of a group acts; the other members receive the bytes through
        /// multicastPorts. A CueTo with a null Timecode does nothing, and commands not named in the
        /// switch are skipped.
        /// </summary>
        public static void SyncCommand(Machine[] Machines, MachineCommand Command, TimeCode Timecode)
        {
            if (Machines == null)
                return;
            var sortedMachines = sortMachinesForSyncCommand(Machines);
            foreach (var multicastMachines in sortedMachines)
            {
                if (multicastMachines == null || multicastMachines.Count == 0)
                    continue;
                var firstMachine = multicastMachines[0];
                try
                {
                    // A lone machine has its multicast state cleared, so leftovers from an earlier
                    // grouped call cannot redirect its traffic.
                    if (multicastMachines.Count == 1)
                    {
                        firstMachine.multicastMode = false;
                        firstMachine.multicastPorts = null;
                    }
                    else
                    {
                        firstMachine.multicastMode = true;
                        // Select is lazy, so the transports are read from the group members each
                        // time the sequence is enumerated during the command.
                        firstMachine.multicastPorts = multicastMachines.Select(machine => machine.transport as IMulticastTransport);
                    }
                    switch (Command)
                    {
                        case MachineCommand.CueTo:
                            if (Timecode != null)
                                firstMachine.CueTo(Timecode);
                            break;
                        case MachineCommand.Eject:
                            firstMachine.Eject();
                            break;
                        case MachineCommand.FastForward:
                            firstMachine.FastForward();
                            break;
                        case MachineCommand.Play:
                            firstMachine.Play();
                            break;
                        case MachineCommand.Rewind:
                            firstMachine.Rewind();
                            break;
                        case MachineCommand.Still:
                            firstMachine.Still();
                            break;
                        case MachineCommand.Stop:
                            firstMachine.Stop();
                            break;
                    }
                }
                finally
                {
                    // Multicast mode is switched off even if the command throws, so later ordinary
                    // calls on this machine go only to its own transport; multicastPorts is left
                    // as it was.
                    firstMachine.multicastMode = false;
                }
            }
        }

        /// <summary>
        /// Groups machines in input order: one with a multicast-capable transport joins the first
        /// existing group whose first member has the same machine type and the same transport type;
        /// any other machine starts its own group. For example, two machines of one type on the
        /// same multicast transport type followed by a third on a plain serial port give [[first,
        /// second], [third]].
        /// </summary>
        private static List<List<Machine>> sortMachinesForSyncCommand(Machine[] Machines)
        {
            List<List<Machine>> sortedMachines = new List<List<Machine>>();
            int i = 0;
            while (i < Machines.Length)
            {
                var machine = Machines[i];
                if (machine.transport is IMulticastTransport multicastTransport)
                {
                    var transportType = machine.transport.GetType();
                    var machineType = machine.GetType();
                    // Group membership is decided by the first member only, since every later
                    // member matched it on both types.
                    List<Machine> similarMachines = sortedMachines.FirstOrDefault(list => machineType.Equals(list[0].GetType()) && list[0].transport != null && transportType.Equals(list[0].transport.GetType()));
                    if (similarMachines != null)
                    {
                        similarMachines.Add(machine);
                        i++;
                        continue;
                    }
                }
                sortedMachines.Add(new List<Machine>() { machine });
                i++;
            }
            return sortedMachines;
        }
    }
}
