/*
 * Describes one router: its type, name, transport, connection settings and input and output
 * counts. It also holds the current crosspoint of each output and a patch table that records which
 * downstream router and input each physical output feeds. Setting Outputs keeps Crosspoints
 * exactly that long, and SetRouterOutputPatch rejects outputs outside that range. The query
 * methods read the patch table to follow connections between routers. CopyFrom, Clone and the copy
 * constructor copy these values field by field, and Equals compares the same fields.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Reflection;
using FENVAVEL.Serialization;
using Calrevel.Extensions;

namespace Calrevel.Common
{
    [Serializable]
	public class RouterData : IIdentifiable<int>, ICloneable<RouterData>
    {
		public int Id { get; set; } = -1;
		public string RouterType { get; set; } = "Virtual";
        public string Name { get; set; } = "Unnamed Router";
        public int LevelCount { get; set; } = 1;
        public string TransportType { get; set; } = "SerialPort";
        public string IPAddress { get; set; } = String.Empty;
        private int _outputs;
        public int Outputs
        {
            get { return _outputs; }
            set
            {
                _outputs = value;
                // New outputs are padded with -1 and extra ones are cut from the end; e.g. going
                // from 4 to 2 outputs drops the last two crosspoints.
                while (Crosspoints.Count < _outputs)
                    Crosspoints.Add(-1);
                while (Crosspoints.Count > _outputs)
                    Crosspoints.RemoveAt(_outputs);
            }
        }
        private SortedList<int, RouterPatch> _patch = new SortedList<int, RouterPatch>();
        public ConnectorType ConnectorType { get; set; }
        public int Inputs { get; set; }
        /// <summary>
        /// Getter-only and built by its initializer, so it exists before any constructor body sets
        /// Outputs.
        /// </summary>
        public List<int> Crosspoints { get; } = new List<int>();
        public bool PortConfigurable { get; set; }
        public int Port { get; set; }
        public bool SerialRouter { get; set; }
        public bool LevelControlledRouter { get; set; } // as opposed to having multiple transports for a given type, this router exists at the simultaneous pinout level we wish to separate
        public int ControlLevel { get; set; }
        public bool IPRouter { get; set; }
        public bool Stackable { get; private set; }

        public SortedList<int, RouterPatch> Patch
        {
            get { return _patch; }
            // Assigning null installs an empty table, so Patch is never null.
            set { _patch = value ?? new SortedList<int, RouterPatch>(); }
        }

        /// <summary>
        /// Defaults to a 32-by-32 router with ID -1, named after its type. Each output is patched
        /// to the same-numbered input of downstream router -1.
        /// </summary>
        public RouterData() : this(-1, 32, 32, "Virtual") { }

		public RouterData(int id, int inputs, int outputs, string routerType, string name = null, bool stackable = false)
		{
			Id = id;
			Inputs = inputs;
			Outputs = outputs;
			RouterType = routerType;
			Name = name ?? routerType;
			Stackable = stackable;
			// Runs after Outputs is set, because SetRouterOutputPatch ignores outputs at or above
			// the current count.
			SetRouterOutputPatchUnity(-1, Outputs);
		}

		public RouterData(RouterData other)
		{
			CopyFrom(other);
		}

		public RouterData Clone()
		{
			return new RouterData(this);
		}

		public void CopyFrom(RouterData other)
		{
			if (other == null)
				return;

			Id = other.Id;
			IPAddress = other.IPAddress;
			RouterType = other.RouterType;
			Stackable = other.Stackable;
			Name = other.Name;
			Inputs = other.Inputs;
			// Setting Outputs resizes Crosspoints before their values are copied from the other
			// router below.
			Outputs = other.Outputs;
			ConnectorType = other.ConnectorType;
			PortConfigurable = other.PortConfigurable;
			Port = other.Port;
			TransportType = other.TransportType;
			SerialRouter = other.SerialRouter;
			IPRouter = other.IPRouter;
			ControlLevel = other.ControlLevel;
			LevelCount = other.LevelCount;
			LevelControlledRouter = other.LevelControlledRouter;

			Patch.UpdateList<int, RouterPatch>(other.Patch, (source, target) => target.CopyFrom(source));
			Crosspoints.UpdateList(other.Crosspoints);
		}

		public override string ToString()
		{
			return $"{Id.ToString()} - {(string.IsNullOrEmpty(Name) ? "No Name" : Name)}";
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return Equals(obj, true);
		}

		public virtual bool Equals(object obj, bool compareCrosspoints)
		{
			RouterData other = obj as RouterData;
			if (other == null)
				return false;

			if (Id != other.Id)
				return false;
			if (IPAddress != other.IPAddress)
				return false;
			if (Inputs != other.Inputs)
				return false;
			if (Name != other.Name)
				return false;
			if (Outputs != other.Outputs)
				return false;
			// The count check returns early before the pairwise SequenceEqual. Both patch tables
			// are sorted lists, so they are compared in output order.
			if (Patch.Count != other.Patch.Count)
				return false;
			if (PortConfigurable != other.PortConfigurable)
				return false;
			if (Port != other.Port)
				return false;
			if (RouterType != other.RouterType)
				return false;
			if (TransportType != other.TransportType)
				return false;
			if (SerialRouter != other.SerialRouter)
				return false;
			if (IPRouter != other.IPRouter)
				return false;
			if (ControlLevel != other.ControlLevel)
				return false;
			if (LevelCount != other.LevelCount)
				return false;
			if (LevelControlledRouter != other.LevelControlledRouter)
				return false;
			if (ConnectorType != other.ConnectorType)
				return false;
			
			if (!Patch.SequenceEqual(other.Patch))
				return false;

			// Passing false lets two routers match on configuration alone even when their current
			// crosspoints differ.
			if (compareCrosspoints && !Crosspoints.SequenceEqual(other.Crosspoints))
				return false;

			return true;
		}

		public bool IsPatchedTo(int downstreamRouterID, int downstreamRouterInput)
		{
			// A downstreamRouterInput of -1 means any input of that router counts.
			if (downstreamRouterInput == -1)
			{
				return Patch.Values.Any(r => r.DownstreamRouterID == downstreamRouterID);
			}
			else
			{
				return Patch.Values.Any(r => r.DownstreamRouterID == downstreamRouterID &&
					r.DownstreamRouterInput == downstreamRouterInput);
			}
		}

		public List<int> GetDownstreamRouterIDs()
		{
			List<int> ids = new List<int>();
			// IDs are listed without duplicates, in the order of the outputs that first reach
			// them.
			foreach (var route in Patch.Values)
			{
				int id = route.DownstreamRouterID;
				if (!ids.Contains(route.DownstreamRouterID))
					ids.Add(route.DownstreamRouterID);
			}
			return ids;
		}

		public int FindConnectedOutput(int downstreamRouterID, int downStreamInput)
		{
			foreach (var route in Patch.Values)
			{
				// Patches are checked in ascending output order, so the lowest matching output
				// wins; -1 means no output feeds that input.
				if (route.DownstreamRouterID == downstreamRouterID &&
					route.DownstreamRouterInput == downStreamInput)
					return route.RouterOutput;
			}
			return -1;
		}

        /// <summary>
        /// Clear the connection between the supplied output and what it may've connected to
        /// </summary>
        /// <param name="physicalOutput"></param>
        public void ClearRouterOutputPatch(int physicalOutput)
        {
            Patch.Remove(physicalOutput);
        }

        /// <summary>
        /// Clear ALL connections 
        /// </summary>
        public void ClearRouterOutputPatch()
        {
            Patch.Clear();
        }

        /// <summary>
        /// This routine is akin to recording whom this router is "connected to" - it doesn't manipulate other patches; we can keep references that don't have to overlap
        /// </summary>
        /// <param name="physicalOutput">This router's physical output index</param>
        /// <param name="downstreamRouterID">The ID of the router connected to the specified output</param>
        /// <param name="downstreamRouterInput">The input associated with the specified router and output</param>
        public void SetRouterOutputPatch(int physicalOutput, int downstreamRouterID, int downstreamRouterInput)
        {
            // Outputs outside 0 to Outputs-1 are silently ignored. A valid output replaces any
            // patch it already had.
            if (physicalOutput < 0 || !(physicalOutput < _outputs))
                return;
            Patch[physicalOutput] = new RouterPatch() { DownstreamRouterID = downstreamRouterID, DownstreamRouterInput = downstreamRouterInput, RouterOutput = physicalOutput };
        }

        public void SetRouterOutputPatchUnity(int downstreamRouterID, int downstreamRouterInputCount)
        {
            Patch.Clear();
            // Only the smaller count is patched one-to-one; e.g. 32 outputs and 16 downstream
            // inputs link outputs 0 to 15 and leave 16 to 31 unpatched after the clear.
            int makeUnity = Math.Min(Outputs, downstreamRouterInputCount);
            for (int i = 0; i < makeUnity; i++)
                SetRouterOutputPatch(i, downstreamRouterID, i);
        }
    }
}
