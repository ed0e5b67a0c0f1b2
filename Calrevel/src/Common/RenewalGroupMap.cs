/*
 * Holds a snapshot that maps frames, outputs, multiviewer outputs and layers to the renewal master
 * frame ID of their group. Program and preview pixel spaces are mapped to a frame. It can be
 * filled from DrawingData or from a live SystemMgr, and either Update clears every map first and
 * leaves them empty on null input. Outputs in Normal, Scaled or stereoscopic mode go to Outputs
 * and the rest to MultiviewerOutputs. The counting methods read the Frames map afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using Calrevel.Controller;
using Calrevel.Net;
using Calrevel.SystemManager;

namespace Calrevel.Common
{
	/// <summary>
	/// This class represents a snapshot of a given system's Renewal group organization.
	/// </summary>
	public class RenewalGroupMap
	{
		/// <summary>
		/// Frames mapped by FrameID to RenewalGroup ID
		/// </summary>
		public Dictionary<int, int> Frames = new Dictionary<int, int>();
		/// <summary>
		/// Outputs mapped by OutputID to RenewalGroup ID
		/// </summary>
		public Dictionary<int, int> Outputs = new Dictionary<int, int>();
		/// <summary>
		/// Multiviewers mapped by OutputID to RenewalGroup ID
		/// </summary>
		public Dictionary<int, int> MultiviewerOutputs = new Dictionary<int, int>();
		/// <summary>
		/// Layers mapped by LayerID to RenewalGroup ID
		/// </summary>
		public Dictionary<int, int> Layers = new Dictionary<int, int>();
		/// <summary>
		/// Program pixel spaces mapped by PixelSpace ID to Frame ID
		/// </summary>
		public Dictionary<int, int> PgmPixelSpaces = new Dictionary<int, int>();
		/// <summary>
		/// Preview pixel spaces mapped by PixelSpace ID to Frame ID
		/// </summary>
		public Dictionary<int, int> PvwPixelSpaces = new Dictionary<int, int>();

		public RenewalGroupMap() { }

		public RenewalGroupMap(SystemMgr sys)
		{
			Update(sys);
		}

		public RenewalGroupMap(DrawingData data)
		{
			Update(data);
		}

		void clearAll()
		{
			Frames.Clear();
			Outputs.Clear();
			MultiviewerOutputs.Clear();
			Layers.Clear();
			PgmPixelSpaces.Clear();
			PvwPixelSpaces.Clear();
		}

		public void Update(DrawingData data)
		{
			clearAll();
			if (data == null)
				return;

			foreach (int id in data.Frames.Keys)
			{
				// Dictionary.Add throws on a repeated key, so each frame, output, layer and pixel
				// space ID must appear once per source.
				Frames.Add(id, data.Frames[id].RenewMasterFrameID);
			}

			foreach (DrawingOutput output in data.Outputs)
			{
				if (output.OutputMode == OutputMode.Normal || output.OutputMode == OutputMode.Scaled || output.OutputMode.IsStereoscopic())
					Outputs.Add(output.ID, output.RenewalMasterFrameID);
				else
					MultiviewerOutputs.Add(output.ID, output.RenewalMasterFrameID);
			}

			foreach (DrawingKeyFrame layerFrame in data.DrawingKeyFrames.Values)
			{
				Layers.Add(layerFrame.LayerID, layerFrame.RenewMasterFrameID);
			}

			foreach (DrawingPixelSpace pixelSpace in data.PixelSpaces.Values)
			{
				// The pixel space goes to the first frame whose area of responsibility its
				// rectangle intersects, or -1 when none does.
				int assignedFrame = data.Frames.Values.FirstOrDefault(f => pixelSpace.Rect.IntersectsWith(f.FrameAOR))?.FrameID ?? -1;
				if (pixelSpace.IsProgram)
					PgmPixelSpaces.Add(pixelSpace.Id, assignedFrame);
				else
					PvwPixelSpaces.Add(pixelSpace.Id, assignedFrame);
			}
		}

		public void Update(SystemMgr sys)
		{
			clearAll();
			if (sys == null)
				return;

			foreach (FrameConfig fc in sys.FrameConfigs)
			{
				Frames.Add(fc.Id, fc.RenewMasterFrameID);
			}

			foreach (OutputBase output in sys.HAL.Outputs)
			{
				if (output.Mode == OutputMode.Normal || output.Mode == OutputMode.Scaled || output.Mode.IsStereoscopic())
					Outputs.Add(output.Id, output.FrameConfig.RenewMasterFrameID);
				else
					MultiviewerOutputs.Add(output.Id, output.FrameConfig.RenewMasterFrameID);
			}

			foreach (LayerBase layer in sys.HAL.Layers)
			{
				Layers.Add(layer.LayerID, layer.FrameConfig.RenewMasterFrameID);
			}

			foreach (PixelSpace ps in sys.PixelSpaces)
			{
				int assignedFrame = sys.FrameConfigs.FirstOrDefault(f => ps.Rect.IntersectsWith(f.FrameAOR))?.Id ?? -1;
				if (ps.IsProgram)
					PgmPixelSpaces.Add(ps.Id, assignedFrame);
				else
					PvwPixelSpaces.Add(ps.Id, assignedFrame);
			}
		}

		public int RenewalGroupCount()
		{
			var groupIDs = new List<int>();
			// Frames is read by key 0 to Count-1, so this expects frame IDs to run contiguously
			// from zero; any missing key throws KeyNotFoundException.
			for (int i = 0; i < Frames.Count; i++)
			{
				if (!groupIDs.Contains(Frames[i]))
					groupIDs.Add(Frames[i]);
			}
			return groupIDs.Count;
		}

		public int GetMasterFrameID(int renewalGroupIndex)
		{
			int currGroup = 0;
			int lastFrameID = 0;
			// The group number goes up each time the master ID differs from the previous frame's.
			// For example, with masters {0:0, 1:0, 2:2, 3:2}, index 0 returns 0, index 1 returns
			// 2, and index 2 returns -1.
			for (int i = 0, n = Frames.Count; i < n; i++)
			{
				int currFrameID = Frames[i];
				if (currFrameID != lastFrameID)
					currGroup++;
				if (currGroup == renewalGroupIndex)
					return currFrameID;
				lastFrameID = currFrameID;
			}
			return -1;
		}

		public int GetCountInRenewalGroupByType(int renewalGroup, RenewalGroupResourceType type)
		{
			int count = 0;
			Dictionary<int, int> map = null;
			switch (type)
			{
				case RenewalGroupResourceType.Frames: map = Frames; break;
				case RenewalGroupResourceType.Outputs: map = Outputs; break;
				case RenewalGroupResourceType.MultiviewerOutputs: map = MultiviewerOutputs; break;
				case RenewalGroupResourceType.Layers: map = Layers; break;
				case RenewalGroupResourceType.PgmPixelSpaces: map = PgmPixelSpaces; break;
				case RenewalGroupResourceType.PvwPixelSpaces: map = PvwPixelSpaces; break;
			}
			if (map != null)
			{
				// Counts the entries whose mapped value equals renewalGroup. An unhandled type
				// leaves map null and returns 0.
				foreach (var group in map.Values)
				{
					if (group == renewalGroup)
						count++;
				}
			}
			return count;
		}
	}
}
