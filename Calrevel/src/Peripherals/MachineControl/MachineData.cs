/*
 * Holds a machine's settings as plain serializable values: it is built from a live Machine, copied
 * from another instance, and compared field by field. The live transport becomes a matching data
 * object; any other transport kind, or a null machine, keeps the default serial-port data.
 */
using FENVAVEL.Data;
using System;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.MachineControl
{
    [Serializable]
    public class MachineData
	{
		public int Port = 0;
		public FrameRate FrameRate;
		public bool IsClipControlled;
		public bool IsLoopable;
		/// <summary>
		/// Default transport when no machine is given or its transport is neither known kind.
		/// </summary>
		public TransportData Transport = new SourceMasterSerialPortData();
        public string MachineType = "Virtual";
		public string Name = String.Empty;
		public int LastPlayItem = -1;

		public MachineData()
		{
		}

		/// <summary>
		/// A null machine leaves every field at its default. LastPlayItem is not read from the
		/// machine, so it stays -1. MachineType takes the runtime type name, so a subclass records
		/// its own name.
		/// </summary>
		public MachineData(Machine machine)
		{
			if (machine != null)
			{
				MachineType = machine.GetType().Name;
				Name = machine.Name;
				Port = machine.Port;
				FrameRate = machine.FrameRate;
				IsClipControlled = machine.IsClipControlled;
				IsLoopable = machine.IsLoopable;

				if (machine.Transport is SourceMasterSerialPort)
				{
					SourceMasterSerialPort transport = (SourceMasterSerialPort)machine.Transport;

					Transport = new SourceMasterSerialPortData()
					{
						Port = transport.Port,
					};
				}
				else if (machine.Transport is AMPSocket)
				{
					AMPSocket transport = (AMPSocket)machine.Transport;

					Transport = new AMPSocketData()
					{
						ServerIP = transport.ServerIP,
						PortName = transport.PortName
					};
				}
			}
		}

		/// <summary>
		/// A null source leaves all defaults, since CopyFrom returns early.
		/// </summary>
		public MachineData(MachineData copyFrom)
		{
			CopyFrom(copyFrom);
		}

		public override bool Equals(object obj)
		{
			MachineData other = obj as MachineData;

			if (other == null)
			{
				return false;
			}

			if (this.Port != other.Port)
			{
				return false;
			}

			if (this.Name != other.Name)
			{
				return false;
			}

			if (this.MachineType != other.MachineType)
			{
				return false;
			}

			if (this.FrameRate != other.FrameRate)
			{
				return false;
			}

			if (this.LastPlayItem != other.LastPlayItem)
			{
				return false;
			}

			if (this.IsLoopable != other.IsLoopable || this.IsClipControlled != other.IsClipControlled)
			{
				return false;
			}

			// object.Equals treats two null transports as equal before calling TransportData's own
			// Equals.
			if (!object.Equals(Transport, other.Transport))
			{
				return false;
			}

			return true;
		}

		public void CopyFrom(MachineData copyFrom)
		{
			if (copyFrom == null)
			{
				return;
			}

			Port = copyFrom.Port;
			Name = copyFrom.Name;
			MachineType = copyFrom.MachineType;
			IsLoopable = copyFrom.IsLoopable;
			IsClipControlled = copyFrom.IsClipControlled;
			FrameRate = copyFrom.FrameRate;
			LastPlayItem = copyFrom.LastPlayItem;
			// The transport comes from Clone rather than being assigned directly; the as cast
			// gives null if Clone returns something that is not TransportData.
			Transport = copyFrom.Transport.Clone() as TransportData;
		}

		/// <summary>
		/// Every field hashed here is also compared in Equals, so equal instances get equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			// Transport is left out, as AMPSocketData hashes by reference.
			return HashCode.Combine(Port, Name, MachineType, FrameRate, LastPlayItem, IsLoopable, IsClipControlled);
		}
	}
}
