/*
 * Holds a snapshot of the system's drawing state (frames, pixel spaces, program and preview key
 * frames, mix effects, routers, machines, outputs, inputs, scripts and diagnostics) and carries it
 * between machines. Update fills it from a SystemMgr, CopyFrom and Equals reconcile and compare
 * snapshots, and the Get helpers answer lookups against it. serialize writes every field into the
 * reused txBuffer in a fixed little-endian layout, optionally GZip-compressed, and ToPacketArray
 * cuts that into packets of up to 1400 payload bytes. FromByteArray gathers one sequence's packets
 * in rxCache and, once all have arrived, joins them and passes them to deserialize, which must
 * read fields in serialize's exact order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Data.Diagnostics;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.Drawing;
using Calrevel.Elements;
using Calrevel.Hardware;
using Calrevel.Hardware.Diagnostics;
using Calrevel.Hardware.DataIO;
using Calrevel.Hardware.Echo;
using Calrevel.SystemManager;
using Calrevel.Peripherals.MachineControl;
using Calrevel.Extensions;

#endregion

namespace Calrevel.Net
{
	/// <summary>
	/// Deriving from EventArgs lets a snapshot be passed directly as the argument of a standard
	/// event handler.
	/// </summary>
	[Serializable]
	public class DrawingData : EventArgs
	{
		#region Private Fields

		//total packet size limits
		private const byte VERSION = 64;
		/// <summary>
		/// Header bytes in front of each packet's payload: cookie, opcode, sequence id, packet
		/// index, packet count and a two-byte little-endian payload length. Any user header given
		/// to ToPacketArray comes before these seven bytes.
		/// </summary>
		private const Int32 HEADER_SIZE = 7;
		/// <summary>
		/// Maximum payload per packet; a serialized snapshot of 3000 bytes becomes packets of 1400,
		/// 1400 and 200 bytes. The length field in the header is two bytes, so this value must stay
		/// below 65536.
		/// </summary>
		private const Int32 PACKET_DATA_SIZE = 1400;

		//object variables
		protected byte[] txBuffer;

		/// <summary>
		/// Reused by compress across calls: it is rewound rather than recreated, so its length can
		/// exceed the latest payload and only the bytesWritten that compress reports tells how much
		/// is valid.
		/// </summary>
		private MemoryStream compressionBuffer;

		#endregion

		#region Public Fields

		public Boolean OpMonOverlay; //not serialized, only used on host system
		/// <summary>
		/// Sent as bit 0x08 of the first system flag byte. Update forces it false while background
		/// stills are still queued, even when the data IO processor itself reports idle.
		/// </summary>
		public Boolean DataIOIdle;
		public Boolean PreviewOnlyScriptingEnabled;
		public HardwareType HardwareType;
		public StereoMode StereoMode;
		public Int32 DataObjectVersion;
		public DataTypes DataObjectLastChangeType;
		/// <summary>
		/// Only hours, minutes and seconds travel in serialize, so a received value has whole
		/// seconds. Equals compares it, so two snapshots taken in different seconds are unequal
		/// even when nothing else changed.
		/// </summary>
		public TimeSpan TimeOfDay;
		public Boolean LiveUpdatesEnabled;
		public Boolean LiveUpdatesTemporaryDisabled;
		public Boolean IsHDCPEnabled;

		#endregion

		/// <summary>
		/// Updates all properties with current values from the specified system.
		/// </summary>
		/// <param name="sys">System to get latest revesion from.</param>
		public void Update(SystemMgr sys)
		{
			// Any exception is logged and swallowed, so a failure part way through leaves some
			// fields from this pass and the rest from the previous one.
			try
			{
				DataIOIdle = Calrevel.Hardware.DataIO.DataIOProcessor.IsIdle;
				ProgressString = Calrevel.Hardware.DataIO.DataIOProcessor.ProgressString;
				PercentComplete = Calrevel.Hardware.DataIO.DataIOProcessor.PercentComplete;
				// Image loading overrides the progress values only when the data IO processor is
				// idle and the HAL is of the type that owns a background still loader.
				if (DataIOIdle && sys.HAL is HalEVLEDEX halEvledex)
				{
					// Keeps only entries whose Item3 result is Queued; Item2 of the first such
					// entry is taken as the image ID now loading.
					var imageStates = halEvledex.BackgroundStillLoader?.ImageStates?.Where(item => item.Item3 == LoadResult.Queued).ToList();
					if (imageStates != null && imageStates.Count > 0)
					{
						DataIOIdle = false;
						var currentlyLoadingState = imageStates[0];
						var imageID = currentlyLoadingState.Item2;
						// If that image ID does not resolve to a BackgroundStill, a generic
						// loading message at 50 percent is shown instead of a file name.
						if (!(sys.GetBackgroundContent(imageID) is BackgroundStill loadingBackgroundStill))
						{
							ProgressString = "Loading Images...";
							PercentComplete = 50;
						}
						else
						{
							//bump up progress each time a new image is coming off the queue.
							var totalImageCount = imageStates.Count;
							if (totalImageCount == 1)
							{
								// for ease of demonstrating percent complete getting bumped, do 95% for the last one.
								PercentComplete = 95;
							}
							else
							{
								// Percent falls by 5 for every image still queued, clamped to at
								// least 1: 2 queued gives 85, 3 gives 80, 19 or more gives 1. A
								// single queued image gets 95 from the branch above rather than
								// the 90 this formula would give.
								var percentComplete = Math.Max(1, 95 - Math.Min(94, totalImageCount * 5));
								PercentComplete = (Byte)percentComplete;
							}
							ProgressString = "Loading Image " + Path.GetFileName(loadingBackgroundStill.FileName) + "...";
						}
					}
				}

				// Live update and HDCP state are copied as they are; on the wire they become bit
				// 0x20 of the first flag byte and bits 0x01 and 0x02 of the second.
				LiveUpdatesEnabled = sys.LiveUpdatesEnabled;
				LiveUpdatesTemporaryDisabled = sys.LiveUpdatesTemporaryDisabled;
				IsHDCPEnabled = sys.IsHDCPEnabled();

				//Update system properties in DrawingData
				PreviewOnlyScriptingEnabled = sys.PreviewOnlyScriptingEnabled;
				HardwareType = sys.HardwareType;
				StereoMode = sys.StereoMode;
				DataObjectVersion = sys.DataObjectVersion;
				DataObjectLastChangeType = sys.DataObjectLastChangeType;
				LastFrontPanelMsg = sys.HAL.LastFrontPanelMsg;
				ConfigLayer = sys.LastConfigurationLayer;
				ConfigBus = sys.LastConfigurationBus;
				ConfigSource = sys.LastConfigurationSource;
				OpMonOverlay = sys.OpMonOverlay;
				// HAL presence is reduced to booleans here; the Routers and Machines collections
				// are emptied further down when the matching HAL is absent.
				MachineHalEnabled = (sys.MachineHAL != null);
				RouterHalEnabled = (sys.RouterHAL != null);
				SystemFrameRate = sys.VIFieldRate;
				SystemLayerMode = sys.SystemLayerMode;
				TimeOfDay = DateTime.Now.TimeOfDay;

				/** Configuration Outputs **/
				ConfigOutputs.Clear();
				// Rebuilt from scratch on every pass from the values of the system's configuration
				// outputs.
				ConfigOutputs.AddRange(sys.ConfigurationOutputs.Values);

				/** Frame Configs **/
				Frames.EnsureSize(sys.FrameConfigs.Keys);
				foreach (FrameConfig frameConfig in sys.FrameConfigs)
					Frames[frameConfig.Id].CopyFrom(frameConfig);

				/** Diagnostic Warnings **/
				DiagnosticWarnings.Clear();
				// When the system returns no diagnostic data the warnings stay empty from the
				// Clear above; otherwise the field is replaced by the returned list rather than
				// filled.
				var diags = sys.GetUserDiagnosticData();
				if (diags != null)
				{
					DiagnosticWarnings = diags.GetCurrentStatus(DiagnosticStatus.Warning);
				}

				/** Running Scripts **/
				RunningScripts.Clear();
				// RunningScripts maps script Id to its FrameCountDown, which GetCountDownForScript
				// later turns into a TimeCode at SystemFrameRate.
				List<ScriptFile> running = sys.ScriptManager.GetRunningScripts();
				foreach (ScriptFile scriptFile in running)
				{
					RunningScripts.Add(scriptFile.Id, scriptFile.FrameCountDown);
				}

				#region Drawing Layers

				// Key frames are rebuilt from scratch only when the layer count changes; otherwise
				// the existing DrawingKeyFrame objects are kept and updated in place.
				Int32 count = sys.GetLayerCount();

				//first check to see if key frame counts differ
				if (count != DrawingKeyFrames.Count)
				{
					//update key frame count
					DrawingKeyFrames.Clear();
					PreviewDrawingKeyFrames.Clear();
				}

				//update details
				for (Int32 i = 0; i < count; i++)
				{
					// Layers that come back null are skipped, so the key frame keys can have gaps;
					// a preview key frame exists only for layers that have a PreviewLayer.
					LayerBase layer = sys.GetLayer(i);
					if (layer != null)
					{
						if (!DrawingKeyFrames.ContainsKey(i))
							DrawingKeyFrames.Add(i, new DrawingKeyFrame());
						DrawingKeyFrames[i].Update(layer, sys);

						if (layer.PreviewLayer != null)
						{
							if (!PreviewDrawingKeyFrames.ContainsKey(i))
								PreviewDrawingKeyFrames.Add(i, new DrawingKeyFrame());
							PreviewDrawingKeyFrames[i].Update(layer.PreviewLayer, sys);
						}
					}
				}

				#endregion

				// Pixel Spaces
				SortedCollection<PixelSpace> pixelSpaces = sys.PixelSpaces;
				// Pixel spaces are reconciled by Id: existing entries are updated in place with
				// CopyFrom and new Ids get a new DrawingPixelSpace, both bound to this snapshot.
				foreach (PixelSpace pixelSpace in pixelSpaces)
				{
					DrawingPixelSpace drawingPixelSpace;

					if (PixelSpaces.ContainsKey(pixelSpace.Id))
					{
						drawingPixelSpace = PixelSpaces[pixelSpace.Id];
						drawingPixelSpace.CopyFrom(pixelSpace, this);
					}
					else
					{
						drawingPixelSpace = new DrawingPixelSpace(pixelSpace, this);
						PixelSpaces.Add(pixelSpace.Id, drawingPixelSpace);
					}
				}

				// Stale Ids are removed only when there are more local entries than system ones.
				// The index advances only when a key is kept, because Remove shifts later keys
				// down: with keys 1, 2, 5 and a system holding 1 and 5, index 0 keeps 1, index 1
				// removes 2, then index 1 is 5 and is kept.
				if (PixelSpaces.Count > sys.PixelSpaces.Count)
				{
					int i = 0;
					while (i < PixelSpaces.Count)
					{
						int key = PixelSpaces.Keys[i];
						if (sys.PixelSpaces.ContainsID(key))
							i++;
						else
							PixelSpaces.Remove(key);
					}
				}

				// The preview map is cleared and refilled from the system, keyed by program pixel
				// space Id with the preview pixel space Id as value.
				PreviewPixelSpaceIDs.Clear();
				foreach (Int32 key in sys.PreviewPixelSpaces.Keys)
				{
					if (PreviewPixelSpaceIDs.ContainsKey(key))
						PreviewPixelSpaceIDs.Remove(key);

					PreviewPixelSpaceIDs.Add(key, sys.PreviewPixelSpaces[key]);
				}

				/** Outputs **/
				count = sys.GetOutputCount();
				// Outputs are filled by position from the HAL output list, so entry i is the HAL's
				// i-th output; EnsureSize makes sure an entry exists at every index first.
				Outputs.EnsureSize(count);
				for (int i = 0; i < count; i++)
				{
					OutputBase output = sys.HAL.Outputs[i];
					Outputs[i].CopyFrom(output, this);
				}

				/** Inputs **/
				count = sys.GetInputCount();
				// Inputs is padded with empty strings up to the input count, then slot i holds the
				// source name for input i, which GetSourceNameFromInputId reads back.
				Inputs.EnsureSize(count, string.Empty);
				for (int i = 0; i < count; i++)
				{
					Inputs[i] = sys.GetSourceNameFromInputId(i);
				}

				SortedCollection<MixEffectBase> mixEffects = sys.MixEffects;
				if (mixEffects == null || mixEffects.Count == 0)
				{
					// if none, just clear out what we have, it will not re-draw anyway.
					MixEffects.Clear();
				}
				else
				{
					// for each mix effect in the hardware, copy into the drawing data.
					MixEffects.EnsureSize(mixEffects.Keys);
					// The sorted collection is walked by position, but targets are looked up by
					// Id, relying on EnsureSize having created an entry for every key.
					for (int i = 0; i < mixEffects.Count; i++)
					{
						var source = mixEffects.GetByIndex(i);
						var target = MixEffects[source.Id];
						target.CopyFrom(sys, source);
					}
				}

				if (sys.RouterHAL == null)
				{
					if (Routers.Count > 0)
						Routers.Clear();
				}
				else
				{
					// Routers are matched by Id on both sides and copied into the matching
					// entries.
					Routers.UpdateList(sys.RouterHAL.Routers.Values, it => it.Id, it => it.Id, (source, target) => target.CopyFrom(source));
				}

				if (sys.MachineHAL == null)
				{
					if (Machines.Count > 0)
						Machines.Clear();
				}
				else
				{
					//Update Machines
					SortedList<Int32, MachineData> machineItems;
					machineItems = sys.MachineHAL.Machines;
					// Machines are stored by position in the HAL's sorted machine list, not by its
					// keys; GetMachine reads them back by that same position.
					Machines.EnsureSize(machineItems.Count);
					for (int i = 0; i < machineItems.Count; i++)
						Machines[i].CopyFrom(machineItems.Values[i].Port, sys);
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged; the stack trace is not kept.
				TraceQueue.Warn(this, "Exception in drawingData update: " + ex.Message);
			}
		}

		#region Protected Fields

		//object variables
		//byte[] txBuffer - defined above for performance reasons
		protected Int32 lastTxPacketSize = 1024;

		//packet variables
		protected Int32 rxSequence = -1;
		/// <summary>
		/// rxSequence starts at -1 so the first packet, whose sequence byte is 0 to 255, always
		/// opens a new sequence. rxPacketCount is the packet count announced by the first packet of
		/// the current sequence, and later packets must repeat it.
		/// </summary>
		protected Int32 rxPacketCount = -1;
		/// <summary>
		/// Payloads of the current sequence keyed by packet index; cleared when a new sequence
		/// starts, after reassembly, and when deserialization throws.
		/// </summary>
		protected SortedList<Int32, Byte[]> rxCache = new SortedList<Int32, Byte[]>();
		protected MemoryStream txCache = new MemoryStream();
		protected Object txLock = new Object();

		#endregion

		#region Public Fields

		//serialized properties
		public String ProgressString = String.Empty;
		/// <summary>
		/// Travels as one byte; Update sets it either from the data IO processor or from the queued
		/// image count.
		/// </summary>
		public Byte PercentComplete = 0;
		public FrontPanelDisplayCommand LastFrontPanelMsg = FrontPanelDisplayCommand.Status;
		/// <summary>
		/// Keyed by frame Id. The frame Id goes over the wire as a single byte, and frame 0 is
		/// treated as the master by GetMasterFrameModelInfo.
		/// </summary>
		public SortedList<int, DrawingFrame> Frames = new SortedList<int, DrawingFrame>();

		public SortedList<Int32, Int64> RunningScripts = new SortedList<Int32, Int64>();
		/// <summary>
		/// Maps a program pixel space Id to its preview pixel space Id; both halves travel as
		/// 16-bit values. IsPixelSpaceProgram and GetProgramPixelSpace search its values.
		/// </summary>
		public SortedList<Int32, Int32> PreviewPixelSpaceIDs = new SortedList<Int32, Int32>();
		/// <summary>
		/// Not filled by Update; only CopyFrom and deserialize set it.
		/// </summary>
		public SortedList<Int32, Int32> StereoPixelSpaceIDs = new SortedList<Int32, Int32>();
		/// <summary>
		/// Program key frames. Update keys them by the layer index passed to GetLayer, while
		/// deserialize keys them by the LayerID carried in each record.
		/// </summary>
		public SortedList<Int32, DrawingKeyFrame> DrawingKeyFrames = new SortedList<Int32, DrawingKeyFrame>();
		public SortedList<Int32, DrawingKeyFrame> PreviewDrawingKeyFrames = new SortedList<Int32, DrawingKeyFrame>();
		public SortedList<Int32, DrawingPixelSpace> PixelSpaces = new SortedList<int, DrawingPixelSpace>();
		public List<DrawingDataRouter> Routers = new List<DrawingDataRouter>();
		public List<DrawingOutput> Outputs = new List<DrawingOutput>();
		public SortedList<Int32, DrawingMixEffect> MixEffects = new SortedList<Int32, DrawingMixEffect>();
		/// <summary>
		/// Index is the input ID; each entry is that input's source name.
		/// </summary>
		public List<String> Inputs = new List<String>();
		/// <summary>
		/// Positional: entry i is the i-th machine of the machine HAL, and GetMachine looks up by
		/// that position.
		/// </summary>
		public List<DrawingDataMachine> Machines = new List<DrawingDataMachine>();
		public List<Int32> ConfigOutputs = new List<Int32>();
		public Boolean RouterHalEnabled = false;
		public Boolean MachineHalEnabled = false;
		public String ConfigSource = String.Empty;
		/// <summary>
		/// Stays -1 until Update copies the system's last configuration layer.
		/// </summary>
		public Int32 ConfigLayer = -1;
		public MixerBus ConfigBus = MixerBus.Program;
		public FrameRate SystemFrameRate = FrameRate.FR_59_94;
		public SystemLayerMode SystemLayerMode = SystemLayerMode.Layers;
		public SortedList<DiagnosticType, DiagnosticStatus> DiagnosticWarnings = new SortedList<DiagnosticType, DiagnosticStatus>();

		/// <summary>
		/// All strings are written with this encoding, one byte per character and terminated by a
		/// zero byte; characters outside ASCII are replaced by '?', and getString reads each byte
		/// back as a char.
		/// </summary>
		private readonly System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

		#endregion

		#region Public Methods

		public DrawingData() { }
		/// <summary>
		/// Builds the snapshot immediately from the live system.
		/// </summary>
		public DrawingData(SystemMgr sys) : this()
		{
			Update(sys);
		}
		/// <summary>
		/// Copies through CopyFrom, so the source's collections are reconciled into this instance's
		/// own lists.
		/// </summary>
		public DrawingData(DrawingData copyFrom) : this()
		{
			this.CopyFrom(copyFrom);
		}
		/// <summary>
		/// Feeds one packet through FromByteArray. Because rxCache starts empty, the fields are
		/// filled only when that packet is a whole sequence by itself, that is, its packet count is
		/// 1.
		/// </summary>
		public DrawingData(Byte[] Bytes, Int32 offset, String ImageFolder)
			: this()
		{
			FromByteArray(Bytes, offset, ImageFolder);
		}

		/// <summary>
		/// Scalars and collection counts are compared first so a cheap mismatch exits early;
		/// element-wise comparisons follow, and they can index the other snapshot by position
		/// because the counts are already known to be equal.
		/// </summary>
		public override Boolean Equals(object obj)
		{
			DrawingData data = obj as DrawingData;

			if (data == null)
				return false;
			if (data.TimeOfDay != TimeOfDay)
				return false;
			if (data.ConfigLayer != ConfigLayer)
				return false;
			if (data.ConfigBus != ConfigBus)
				return false;
			if (data.OpMonOverlay != OpMonOverlay)
				return false;
			if (data.ConfigSource != ConfigSource)
				return false;
			if (data.DataIOIdle != DataIOIdle)
				return false;
			if (data.LiveUpdatesEnabled != LiveUpdatesEnabled)
				return false;
			if (data.LiveUpdatesTemporaryDisabled != LiveUpdatesTemporaryDisabled)
				return false;
			if (data.IsHDCPEnabled != IsHDCPEnabled)
				return false;
			if (data.PreviewOnlyScriptingEnabled != PreviewOnlyScriptingEnabled)
				return false;
			if (data.HardwareType != HardwareType)
				return false;
			if (data.StereoMode != StereoMode)
				return false;
			if (data.DataObjectVersion != DataObjectVersion)
				return false;
			if (data.DataObjectLastChangeType != DataObjectLastChangeType)
				return false;
			if (data.DrawingKeyFrames.Count != DrawingKeyFrames.Count)
				return false;
			if (data.PreviewDrawingKeyFrames.Count != PreviewDrawingKeyFrames.Count)
				return false;
			if (data.SystemFrameRate != SystemFrameRate)
				return false;
			if (data.SystemLayerMode != SystemLayerMode)
				return false;
			if (data.MachineHalEnabled != MachineHalEnabled)
				return false;
			if (data.RouterHalEnabled != RouterHalEnabled)
				return false;
			if (data.Outputs.Count != Outputs.Count)
				return false;
			if (data.Inputs.Count != Inputs.Count)
				return false;
			if (data.Machines.Count != Machines.Count)
				return false;
			if (data.PercentComplete != PercentComplete)
				return false;
			if (data.PixelSpaces.Count != PixelSpaces.Count)
				return false;
			if (data.PreviewPixelSpaceIDs.Count != PreviewPixelSpaceIDs.Count)
				return false;
			if (data.StereoPixelSpaceIDs.Count != StereoPixelSpaceIDs.Count)
				return false;
			if (data.LastFrontPanelMsg != LastFrontPanelMsg)
				return false;
			if (data.ProgressString != ProgressString)
				return false;
			if (data.MixEffects.Count != MixEffects.Count)
				return false;
			if (data.Routers.Count != Routers.Count)
				return false;
			if (data.Frames.Count != Frames.Count)
				return false;
			if (data.RunningScripts.Count != RunningScripts.Count)
				return false;
			if (data.DiagnosticWarnings.Count != DiagnosticWarnings.Count)
				return false;
			if (!data.ConfigOutputs.ContentEqual(ConfigOutputs))
				return false;

			// Both lists are sorted by key, so with equal counts the keys at each position must
			// match; a script whose countdown changed makes the snapshots unequal.
			Int32 count = data.RunningScripts.Count;
			for (Int32 i = 0; i < count; i++)
			{
				Int32 thisKey = RunningScripts.Keys[i];
				Int32 thatKey = data.RunningScripts.Keys[i];
				if (thisKey != thatKey)
					return false;
				Int64 thisScriptLengthLeft = RunningScripts[thisKey];
				Int64 thatScriptLengthLeft = data.RunningScripts[thisKey];
				if (thisScriptLengthLeft != thatScriptLengthLeft)
					return false;
			}
			count = data.DiagnosticWarnings.Count;
			for (Int32 i = 0; i < count; i++)
			{
				DiagnosticType thatkey = DiagnosticWarnings.Keys[i];
				DiagnosticType thiskey = data.DiagnosticWarnings.Keys[i];
				if (thatkey != thiskey)
					return false;
				DiagnosticStatus thisDiagStatus = DiagnosticWarnings[thatkey];
				DiagnosticStatus thatDiagStatus = data.DiagnosticWarnings[thatkey];
				if (thisDiagStatus != thatDiagStatus)
					return false;
			}
			// Frames are compared by sorted position, then by their own Equals.
			count = data.Frames.Count;
			for (Int32 i = 0; i < count; i++)
			{
				Int32 thisKey = Frames.Keys[i];
				Int32 thatKey = data.Frames.Keys[i];
				if (thisKey != thatKey)
					return false;

				if (!data.Frames[thisKey].Equals(Frames[thisKey]))
					return false;
			}
			// Key frames are compared by key lookup rather than by position, so gaps in layer
			// numbering do not matter.
			foreach (Int32 key in DrawingKeyFrames.Keys)
			{
				if (!data.DrawingKeyFrames.ContainsKey(key))
					return false;

				DrawingKeyFrame thisKF = DrawingKeyFrames[key];
				DrawingKeyFrame thatKF = data.DrawingKeyFrames[key];
				if (!thisKF.Equals(thatKF))
					return false;
			}
			foreach (Int32 key in PreviewDrawingKeyFrames.Keys)
			{
				if (!data.PreviewDrawingKeyFrames.ContainsKey(key))
					return false;

				DrawingKeyFrame thisKF = PreviewDrawingKeyFrames[key];
				DrawingKeyFrame thatKF = data.PreviewDrawingKeyFrames[key];
				if (!thisKF.Equals(thatKF))
					return false;
			}
			for (Int32 i = 0; i < data.Outputs.Count; i++)
			{
				DrawingOutput thisOutput = this.Outputs[i];
				DrawingOutput thatOutput = data.Outputs[i];
				if (!thisOutput.Equals(thatOutput))
					return false;
			}
			for (Int32 i = 0; i < data.Inputs.Count; i++)
			{
				String thisInput = this.Inputs[i];
				String thatInput = data.Inputs[i];
				if (thisInput != thatInput)
					return false;
			}
			for (Int32 i = 0; i < data.PixelSpaces.Count; i++)
			{
				Int32 thisKey = this.PixelSpaces.Keys[i];
				Int32 thatKey = data.PixelSpaces.Keys[i];
				if (thisKey != thatKey)
					return false;

				PixelSpace thisPS = this.PixelSpaces[thisKey];
				PixelSpace thatPS = data.PixelSpaces[thatKey];
				if (!thisPS.Equals(thatPS))
					return false;
			}
			// Preview pairs are checked by looking up each program Id of the other snapshot in
			// this one.
			for (Int32 i = 0; i < data.PreviewPixelSpaceIDs.Count; i++)
			{
				Int32 prog = data.PreviewPixelSpaceIDs.Keys[i];
				if (!this.PreviewPixelSpaceIDs.ContainsKey(prog))
					return false;
				Int32 thisPrev = this.PreviewPixelSpaceIDs[prog];
				Int32 thatPrev = data.PreviewPixelSpaceIDs[prog];
				if (thisPrev != thatPrev)
					return false;
			}
			for (Int32 i = 0; i < data.StereoPixelSpaceIDs.Count; i++)
			{
				Int32 key = data.StereoPixelSpaceIDs.Keys[i];
				if (!this.StereoPixelSpaceIDs.ContainsKey(key))
					return false;
				Int32 thisStereo = this.StereoPixelSpaceIDs[key];
				Int32 thatStereo = data.StereoPixelSpaceIDs[key];
				if (thisStereo != thatStereo)
					return false;
			}
			for (Int32 i = 0; i < data.Machines.Count; i++)
			{
				DrawingDataMachine thisMachine = this.Machines[i];
				DrawingDataMachine thatMachine = data.Machines[i];
				if (!thisMachine.Equals(thatMachine))
					return false;
			}
			// Mix effects are compared by sorted position, which lines up entries of equal Id when
			// both key sets match.
			for (Int32 i = 0; i < data.MixEffects.Count; i++)
			{
				DrawingMixEffect thisMFX = this.MixEffects.Values[i];
				DrawingMixEffect thatMFX = data.MixEffects.Values[i];
				if (!thisMFX.Equals(thatMFX))
					return false;
			}

			for (Int32 i = 0; i < data.Routers.Count; i++)
			{
				DrawingDataRouter thisRouter = this.Routers[i];
				DrawingDataRouter thatRouter = data.Routers[i];
				if (!thisRouter.Equals(thatRouter))
					return false;
			}

			return true;
		}

		public override Int32 GetHashCode()
		{
			return base.GetHashCode();
		}

		private delegate void commandKeyStateHandler(DrawingKeyFrame dkf);

		/// <summary>
		/// Reports where a script is on air: pgm becomes true when a visible key frame last driven
		/// by script id sits in a program pixel space, pvw when it sits in any other known pixel
		/// space. Both key frame sets are scanned, stopping as soon as both flags are set; key
		/// frames in unknown pixel spaces count for neither.
		/// </summary>
		public void GetCommandKeyState(Int32 id, out Boolean pvw, out Boolean pgm)
		{
			pvw = false;
			pgm = false;
			
			if (DrawingKeyFrames != null && DrawingKeyFrames.Count > 0)
			{
				foreach (DrawingKeyFrame dkf in DrawingKeyFrames.Values)
				{
					if (dkf.IsVisible && dkf.LastScript == id)
					{
						PixelSpace ps = GetPixelSpace(dkf.PixelSpaceID);
						if (ps != null)
						{
							if (ps.IsProgram)
							{
								pgm = true;
							}
							else
							{
								pvw = true;
							}
						}
					}

					if (pvw && pgm)
						return;
				}
			}

			// The preview key frames are scanned the same way, so a script visible only on a
			// preview layer still sets pvw or pgm according to its pixel space.
			if (PreviewDrawingKeyFrames != null && PreviewDrawingKeyFrames.Count > 0)
			{
				foreach (DrawingKeyFrame dkf in PreviewDrawingKeyFrames.Values)
				{
					if (dkf.IsVisible && dkf.LastScript == id)
					{
						PixelSpace ps = GetPixelSpace(dkf.PixelSpaceID);
						if (ps != null)
						{
							if (ps.IsProgram)
							{
								pgm = true;
							}
							else
							{
								pvw = true;
							}
						}
					}

					if (pvw && pgm)
						return;
				}
			}
		}

		#region Frame Configs
		/// <summary>
		/// Returns list of frames related to layer as IDs
		/// </summary>
		public List<int> GetFrameConfigIDs(PointI viPosition)
		{
			// Frames whose FrameAOR contains the given point.
			List<int> ids = new List<int>();
			foreach (DrawingFrame frame in Frames.Values)
			{
				if (frame.FrameAOR.Contains(viPosition))
					ids.Add(frame.FrameID);
			}

			return ids;
		}

		/// <summary>
		/// Returns list of frames related to layer as IDs
		/// </summary>
		public List<int> GetFrameConfigIDs(int pixelSpaceID)
		{
			// Frames whose FrameAOR touches the pixel space's rectangle; an unknown pixel space
			// yields an empty list.
			List<Int32> ids = new List<Int32>(8);
			DrawingPixelSpace pixelSpace = GetPixelSpace(pixelSpaceID);

			if (pixelSpace != null)
			{
				RectangleI rect = pixelSpace.Rect;

				foreach (DrawingFrame frame in Frames.Values)
				{
					if (RectUtils.RectanglesTouch(rect, frame.FrameAOR))
						ids.Add(frame.FrameID);
				}
			}

			return ids;
		}

		public DrawingFrame GetFrame(Int32 id)
		{
			// Null for an unknown frame Id; the other frame helpers turn that into a count of 0 or
			// an empty list.
			return Frames.TryGetValue(id, out var df) ? df : null;
		}

		public IList<int> GetOutputIDs(int frameID)
		{
			DrawingFrame? frame = this.GetFrame(frameID);
			if (frame != null)
			{
				// Output IDs are global and numbered contiguously across frames in frame Id order,
				// so the offset is the sum of the output counts of frames 0 to frameID-1, missing
				// frames counting 0. With frame 0 giving 4 outputs and frame 1 giving 2, frame 1
				// owns IDs 4 and 5.
				int offset = frameID <= 0 ? 0 : Enumerable.Range(0, frameID).Sum(i => this.GetOutputCount(i));
				return Enumerable.Range(offset, this.GetOutputCount(frameID)).ToList();
			}

			return new int[] { };
		}

		public int GetOutputCount(int frameId)
		{
			var frame = this.GetFrame(frameId);
			// The count comes from the frame's hardware model info, not from the Outputs list.
			return frame == null ? 0 : frame.Model.GetModelInfo().Outputs;
		}

		public IList<int> GetInputIDs(int frameID)
		{
			DrawingFrame? frame = this.GetFrame(frameID);
			if (frame != null)
			{
				// Same numbering scheme as GetOutputIDs, using each frame model's input count.
				int offset = frameID <= 0 ? 0 : Enumerable.Range(0, frameID).Sum(i => this.GetInputCount(i));
				return Enumerable.Range(offset, this.GetInputCount(frameID)).ToList();
			}

			return new int[] { };
		}


		public int GetInputCount(int frameId)
		{
			var frame = this.GetFrame(frameId);
			return frame == null ? 0 : frame.Model.GetModelInfo().Inputs;
		}

		public ModelInfoBase GetMasterFrameModelInfo()
		{
			// Frame 0 is the master frame; without it the Unknown model's info is returned.
			var frame = this.GetFrame(0);

			// none of these should be null, but if they are the default to the none model.
			return frame?.Model.GetModelInfo() ?? HardwareModel.Unknown.GetModelInfo();
		}

		#endregion

		public DrawingOutput? GetOutputConfig(Int32 outputID)
		{
			// Matches on the output's ID field, not its position in the list.
			return Outputs?.FirstOrDefault(output => output.ID == outputID);
		}

		public string GetSourceNameFromInputId(int inputId)
		{
			// Out-of-range IDs give an empty string rather than throwing.
			return Inputs.WithinCount(inputId) ? Inputs[inputId] : string.Empty;
		}

		/// <summary>
		/// Returns drawing key frames for all layers appropriate to mixer bus. If pvw, considers the on-air pvw exception for top layer.
		/// </summary>
		/// <param name="bus">The mixer bus to use.</param>
		/// <param name="layerID">The layer to find.</param>
		/// <param name="visiblePvwOrPgm">The approach to handle 'On Air' preview exception</param>
		public DrawingKeyFrame? GetDrawingKeyFrame(MixerBus bus, Int32 layerID, Boolean visiblePvwOrPgm = false)
		{
			// grab the pgm layer, if there isn't one then there is nothing to get for preview.
			if (!DrawingKeyFrames.TryGetValue(layerID, out DrawingKeyFrame pgmKeyframe))
				return null;
			// for program just return the layer.
			if (bus == MixerBus.Program)
				return pgmKeyframe;

			// otherwise if the key frame is visible and pertains to a preview pixel space it supercedes the corresponding Program layer
			PixelSpace pixelSpace = GetPixelSpace(pgmKeyframe.PixelSpaceID);
			// On the preview bus, a visible program key frame that sits in a preview pixel space
			// is returned as it is, ahead of any preview layer.
			if (pgmKeyframe.IsVisible && pixelSpace?.IsPreview == true)
				return pgmKeyframe;

			// if all other options fail, use the preview layer if available.
			if (PreviewDrawingKeyFrames.TryGetValue(layerID, out DrawingKeyFrame pvwKeyFrame))
			{
				//if preview mode and the preexisting layer in that location is visable, return it as the Top layer
				if (visiblePvwOrPgm && !pvwKeyFrame.IsVisible && !pgmKeyframe.IsVisible)
					return pgmKeyframe;

				// Otherwise the preview layer wins whether visible or not; only with
				// visiblePvwOrPgm set and neither layer visible is the program one returned
				// instead.
				return pvwKeyFrame;
			}

			// A layer with no preview counterpart yields null on the preview bus even though a
			// program key frame exists.
			return null;
		}

		public DrawingKeyFrame? GetFirstLayerOnFrame(int frameID)
		{
			// Searches only the program key frames, for the one with LayerIndex 0 on the frame.
			return DrawingKeyFrames.Values.FirstOrDefault(l => l.FrameID == frameID && l.LayerIndex == 0);
		}

		public Int32 GetLayerCountOnFrame(Int32 frameID)
		{
			var frame = this.GetFrame(frameID);
			return frame == null ? 0 : frame.Model.GetModelInfo().Layers;
		}

		/// <summary>
		/// Given an input ID, determines the frame that holds the corresponding input
		/// </summary>
		public DrawingFrame? FindFrameForInput(int inputID) =>
			this.FindFrameForChannel(inputID, model => model.Inputs);

		public DrawingFrame? FindFrameForOutput(int outputIndex) =>
			this.FindFrameForChannel(outputIndex, model => model.Outputs);

		/// <summary>
		/// Walks frames in ascending Id, adding each frame's channel count to a running total; the
		/// first frame whose total passes channelID owns it. With counts 4 and 2, channel 5 is
		/// found at the second frame (total 6), channel 6 matches none and gives null, and a
		/// negative ID returns the first frame.
		/// </summary>
		private DrawingFrame? FindFrameForChannel(int channelID, Func<ModelInfoBase, int> getChannelCountForFrame)
		{
			int count = 0;
			foreach (var frame in this.Frames.Values)
			{
				int channelCount = getChannelCountForFrame(frame.Model.GetModelInfo());
				count += channelCount;
				if (count > channelID)
				{
					return frame;
				}
			}

			return null;
		}

		/// <summary>
		/// Retrieves Syrovio S input channel name as Input#.Channel#.
		/// </summary>
		/// <param name="inputIndex">The Input number.</param>
		public string GetSyrovioSInputChannelName(int inputIndex)
		{
			var frame = this.FindFrameForInput(inputIndex);
			if (frame == null)
				return string.Empty;

			// The frame-local index is the input's position within the frame's contiguous ID
			// range, falling back to 0 if absent; with frame 1 owning IDs 4 and 5, input 5 becomes
			// frame 1, local index 1.
			var frameInputIDs = this.GetInputIDs(frame.FrameID).ToList();
			var frameInputIndex = frameInputIDs.Contains(inputIndex) ? frameInputIDs.IndexOf(inputIndex) : 0;
			// The callback ignores its argument and always returns the pair computed above.
			return ChannelNamingHelper.ToSyrovioSInputChannelName(inputIndex, id => (frame.FrameID, frameInputIndex));
		}

		/// <summary>
		/// Retrieves Syrovio S output channel name as Output#.Channel#.
		/// </summary>
		/// <param name="outputIndex">The Output number.</param>
		public string GetSyrovioSOutputChannelName(int outputIndex)
		{
			// Same lookup as the input version, over the frame's output ID range.
			var frame = this.FindFrameForOutput(outputIndex);
			if (frame == null)
				return string.Empty;

			var frameInputIDs = this.GetOutputIDs(frame.FrameID).ToList();
			var frameInputIndex = frameInputIDs.Contains(outputIndex) ? frameInputIDs.IndexOf(outputIndex) : 0;
			return ChannelNamingHelper.ToSyrovioSOutputChannelName(outputIndex, id => (frame.FrameID, frameInputIndex));
		}

		/// <summary>
		/// Given a DFK, determines what bus it is on.
		/// </summary>
		public MixerBus GetMixerBus(DrawingKeyFrame? dkf)
		{
			// Null is treated as Program. A key frame held in the program set takes its bus from
			// its pixel space, an unknown pixel space counting as Program; anything not found in
			// that set, including preview key frames, is reported as Preview.
			if (dkf == null)
				return MixerBus.Program;

			if (DrawingKeyFrames.ContainsValue(dkf))
			{
				PixelSpace pixelSpace = GetPixelSpace(dkf.PixelSpaceID);
				if (pixelSpace == null || pixelSpace.IsProgram)
					return MixerBus.Program;
				return MixerBus.Preview;
			}

			return MixerBus.Preview;
		}

		/// <summary>
		/// Gets the CountDown value for specified Script ID
		/// </summary>
		/// <param name="scriptID">Script ID to get the value</param>
		/// <returns>TimeCode </returns>
		public TimeCode GetCountDownForScript(Int32 scriptID)
		{
			// Null when the script is not running; otherwise its remaining frame count expressed
			// at the system frame rate.
			TimeCode TC = null;
			if (RunningScripts.ContainsKey(scriptID))
			{
				Int64 ccValue = RunningScripts[scriptID];
				TC = new TimeCode(SystemFrameRate, ccValue);
			}
			return TC;
		}

		/// <summary>
		/// Looks for the script's cue among program key frames first, then preview ones, falling
		/// back to -1. With preview-only scripting on, a program key frame in a program pixel space
		/// only records its cue and the search goes on, while one in a preview pixel space reports
		/// LastCue minus one. A matching preview key frame reports LastCue, minus one unless
		/// preview-only scripting is on. With preview-only on, a program layer at cue 3 in a
		/// program pixel space plus a preview layer at cue 4 gives 4; without the preview layer it
		/// gives 3.
		/// </summary>
		public Int32 GetCurrentCueForScript(Int32 scriptID)
		{
			Int32 pgmCue = -1;
			foreach (DrawingKeyFrame dkf in DrawingKeyFrames.Values)
			{
				if (dkf.LastScript == scriptID)
				{
					Int32 lastCue = dkf.LastCue;
					// Without preview-only scripting, or when the pixel space is unknown, the
					// first matching program key frame's cue is returned unchanged.
					if (this.PreviewOnlyScriptingEnabled && PixelSpaces.ContainsKey(dkf.PixelSpaceID))
					{
						PixelSpace ps = PixelSpaces[dkf.PixelSpaceID];
						if (ps.IsProgram)
						{
							pgmCue = dkf.LastCue;
							continue;
						}
						else
						{
							lastCue = dkf.LastCue - 1;
						}
					}
					return lastCue;
				}
			}
			foreach (DrawingKeyFrame dkf in PreviewDrawingKeyFrames.Values)
			{
				if (dkf.LastScript == scriptID)
				{
					Int32 lastCue = dkf.LastCue;
					if (!this.PreviewOnlyScriptingEnabled)
						lastCue--;
					return lastCue;
				}
			}
			return pgmCue;
		}

		/// <summary>
		/// Only checks that an output with that ID exists; the reason string is empty on success.
		/// </summary>
		public Boolean OutputConfigurationIsValid(Int32 outputID, out String whyItsNotValid)
		{
			DrawingOutput? output = this.GetOutputConfig(outputID);

			if (output == null)
			{
				whyItsNotValid = "Output not found.";
				return false;
			}
			else
			{
				whyItsNotValid = String.Empty;
				return true;
			}
		}

		public List<int> GetMasterRenewalFrameIDs()
		{
			// Distinct RenewMasterFrameID values over all frames.
			return this.Frames.Select(frame => frame.Value.RenewMasterFrameID).Distinct().ToList();
		}

		/// <summary>
		/// A null source is ignored. The preview map is rebuilt outright, the other collections are
		/// reconciled through UpdateList so matching entries are updated in place by their own
		/// CopyFrom, and the scalar fields are copied last.
		/// </summary>
		public void CopyFrom(DrawingData? source)
		{
			if (source == null)
			{
				return;
			}

			this.TimeOfDay = source.TimeOfDay;

			PreviewPixelSpaceIDs.Clear();
			Int32 count = source.PreviewPixelSpaceIDs.Count;
			for (Int32 i = 0; i < count; i++)
			{
				Int32 key = source.PreviewPixelSpaceIDs.Keys[i];
				PreviewPixelSpaceIDs.Add(key, source.PreviewPixelSpaceIDs[key]);
			}

			this.ConfigOutputs.UpdateList(source.ConfigOutputs);
			this.StereoPixelSpaceIDs.UpdateList(source.StereoPixelSpaceIDs);
			this.DiagnosticWarnings.UpdateList(source.DiagnosticWarnings);

			this.MixEffects.UpdateList(source.MixEffects, (sourceItem, targetItem) => targetItem.CopyFrom(sourceItem));
			this.DrawingKeyFrames.UpdateList(source.DrawingKeyFrames, (sourceItem, targetItem) => targetItem.CopyFrom(sourceItem));
			this.PreviewDrawingKeyFrames.UpdateList(source.PreviewDrawingKeyFrames, (sourceItem, targetItem) => targetItem.CopyFrom(sourceItem));
			// Pixel spaces are copied with this snapshot passed in, so they are bound to the
			// target rather than the source.
			this.PixelSpaces.UpdateList(source.PixelSpaces, (sourceItem, targetItem) => targetItem.CopyFrom(sourceItem, this));
			// Routers, outputs and machines are lists, so they are matched by Id, ID and Port
			// respectively.
			this.Routers.UpdateList(source.Routers, router => router.Id, (sourceItem, targetItem) => targetItem.CopyFrom(sourceItem));
			this.Frames.UpdateList(source.Frames, (sourceItem, targetItem) => targetItem.CopyFrom(sourceItem));
			this.Outputs.UpdateList(source.Outputs, output => output.ID, (sourceItem, targetItem) => targetItem.CopyFrom(sourceItem));
			this.Inputs.UpdateList(source.Inputs);
			this.RunningScripts.UpdateList(source.RunningScripts);
			this.Machines.UpdateList(source.Machines, machine => machine.Port, (sourceItem, targetItem) => targetItem.CopyFrom(sourceItem));

			LastFrontPanelMsg = source.LastFrontPanelMsg;
			ProgressString = source.ProgressString;
			PercentComplete = source.PercentComplete;

			SystemFrameRate = source.SystemFrameRate;
			SystemLayerMode = source.SystemLayerMode;
			ConfigLayer = source.ConfigLayer;
			ConfigBus = source.ConfigBus;
			ConfigSource = source.ConfigSource;
			OpMonOverlay = source.OpMonOverlay;
			DataIOIdle = source.DataIOIdle;
			LiveUpdatesEnabled = source.LiveUpdatesEnabled;
			LiveUpdatesTemporaryDisabled = source.LiveUpdatesTemporaryDisabled;
			IsHDCPEnabled = source.IsHDCPEnabled;
			PreviewOnlyScriptingEnabled = source.PreviewOnlyScriptingEnabled;
			HardwareType = source.HardwareType;
			StereoMode = source.StereoMode;
			DataObjectVersion = source.DataObjectVersion;
			DataObjectLastChangeType = source.DataObjectLastChangeType;
			MachineHalEnabled = source.MachineHalEnabled;
			RouterHalEnabled = source.RouterHalEnabled;
		}

		public DrawingPixelSpace? GetPixelSpace(Int32 pixelSpaceID)
		{
			if (PixelSpaces.ContainsKey(pixelSpaceID))
				return PixelSpaces[pixelSpaceID];
			else
				return null;
		}

		public DrawingPixelSpace? GetPreviewPixelSpace(Int32 programID)
		{
			if (PreviewPixelSpaceIDs.ContainsKey(programID))
			{
				Int32 id = PreviewPixelSpaceIDs[programID];
				return GetPixelSpace(id);
			}
			else
				return null;
		}

		/// <summary>
		/// Any ID that is not a preview value in the preview map counts as program, including IDs
		/// of unknown pixel spaces.
		/// </summary>
		public Boolean IsPixelSpaceProgram(Int32 pixelSpaceID)
		{
			if (PreviewPixelSpaceIDs.ContainsValue(pixelSpaceID))
				return false;
			else
				return true;
		}

		public DrawingPixelSpace? GetProgramPixelSpace(Int32 previewID)
		{
			// Reverse lookup: returns the pixel space of the first program key, in ascending
			// order, whose preview value equals previewID.
			if (PreviewPixelSpaceIDs.ContainsValue(previewID))
			{
				foreach (Int32 key in PreviewPixelSpaceIDs.Keys)
					if (PreviewPixelSpaceIDs[key] == previewID)
						return GetPixelSpace(key);
			}
			return null;
		}

		public DrawingDataMachine? GetMachine(Int32 machineID)
		{
			// Looked up by position, matching how Update and deserialize fill Machines.
			return (Machines == null || machineID < 0 || machineID >= Machines.Count) ? null : Machines[machineID];
		}

		/// <summary>
		/// Find the Router by ID
		/// </summary>
		/// <param name="routerID"></param>
		/// <returns></returns>
		public DrawingDataRouter? GetRouter(int routerID)
		{
			// Linear search by router Id; null when absent or when the list is empty.
			if (Routers == null || Routers.Count == 0)
				return null;

			Int32 count = Routers.Count;
			for (Int32 routerIndex = 0; routerIndex < count; routerIndex++)
				if (Routers[routerIndex].Id == routerID)
					return Routers[routerIndex];

			return null;
		}

		/// <summary>
		/// Gets the mix effects which shadow normal Bg/PiP buses. Non-vanilla mix effects are not included.
		/// </summary>
		public IEnumerable<DrawingMixEffect> GetAvailableNormalMixEffects()
		{
			// A mix effect with null Usages is excluded, because the null-conditional count
			// compares as not equal to 0.
			return this.MixEffects.Values.Where(me => me.Type == MixEffectType.Background && me.Usages?.Count == 0);
		}

		/// <summary>
		/// Gets the mix effect assigned as the background for specified PS. This usually, but not guarenteed to, equal the number of the background pixel space.
		/// </summary>
		public DrawingMixEffect? GetBackgroundMixEffectForPixelSpace(int pixelSpaceId)
		{
			// First background mix effect bound to the pixel space, or null.
			return this.MixEffects.Values.FirstOrDefault(me => me.Type == MixEffectType.Background && me.BackgroundPixelSpaceId == pixelSpaceId);
		}

		/// <summary>
		/// -1 means no crosspoint: an unknown router or an output index outside 0 to Outputs-1.
		/// Otherwise the stored crosspoint is returned, which can itself be -1 for an unrouted
		/// output.
		/// </summary>
		public Int32 GetRouterInput(Int32 routerID, Int32 outputIndex)
		{
			DrawingDataRouter? router = GetRouter(routerID);
			if (router == null || outputIndex < 0 || outputIndex >= router.Outputs)
				return -1;

			return router.Crosspoints[outputIndex];
		}

		/// <summary>
		/// Takes one packet and returns true only when it completes a sequence that then
		/// deserializes; every other packet, accepted or rejected, returns false. offset skips any
		/// user header that ToPacketArray placed in front of the 7-byte header.
		/// </summary>
		public Boolean FromByteArray(Byte[] Stream, Int32 offset, String ImageFolder)
		{
			Int32 index = offset;
			// A null buffer, a negative offset or fewer than seven bytes after offset is rejected
			// before any byte is read.
			if (Stream == null || offset < 0 || Stream.Length - offset < HEADER_SIZE)
				return false;

			Byte cookie = Stream[index++];
			Byte opcode = Stream[index++];
			Byte sequence = Stream[index++];
			Byte packet = Stream[index++];
			Byte packetCount = Stream[index++];
			// Payload length is 16-bit little-endian: low byte first, then the high byte shifted
			// by 8.
			Int32 length = Stream[index++];
			length |= Stream[index++] << 8;

			// Only 0x43 marks a compressed payload; ToPacketArray writes 0x44 otherwise, and any
			// other opcode is read as uncompressed.
			Boolean isCompressed = opcode == 0x43;

			if (cookie != VERSION) // verify cookie value
				return false;

			// The declared length must fit in the bytes after the header, so a truncated packet is
			// refused before the copy.
			if (length > Stream.Length - index)
			{
				TraceQueue.Info(this, $"DrawingData: Invalid packet size specified in header: {length}");
				return false;
			}

			// A new sequence id discards whatever was cached for the previous one, so packets of
			// an abandoned sequence are lost. The first packet seen for a sequence fixes the
			// expected packet count.
			if (sequence != this.rxSequence)
			{
				rxCache.Clear();
				rxSequence = sequence;
				rxPacketCount = packetCount;
			}

			//verify corect packet count sent based on previous packet
			if (packetCount != rxPacketCount)
			{
				TraceQueue.Info(this, "DrawingData: Invalid packet count in current sequence");
				return false;
			}

			// ignore duplicate cached packets
			if (rxCache.ContainsKey(packet))
			{
				return false;
			}

			// Each payload is copied into its own array, so the cache no longer depends on the
			// caller's buffer.
			Byte[] packetData = new byte[length];
			Array.Copy(Stream, index, packetData, 0, length);
			rxCache.Add(packet, packetData);

			// The sequence is complete once the number of distinct cached packet indices equals
			// the announced count.
			if (rxCache.Count == packetCount)
			{
				Byte[] data = new byte[rxCache.Values.Sum(array => array == null ? 0 : array.Length)];

				// Payloads are joined in index order 0 to packetCount-1; if an index in that range
				// is absent, for example indices 0, 2 and 3 cached for a count of 3, reassembly
				// returns false.
				for (Int32 i = 0, destIndex = 0; i < packetCount; i++)
				{
					if (!this.rxCache.TryGetValue(i, out byte[]? cacheValue) || cacheValue == null)
					{
						return false;
					}

					Int32 valLength = cacheValue.Length;
					Array.ConstrainedCopy(cacheValue, 0, data, destIndex, valLength);
					destIndex += valLength;
				}

				try
				{
					// The compressed form carries a 4-byte length in front of the GZip data, which
					// decompress consumes.
					if (isCompressed)
						deserialize(decompress(data, 0, data.Length), ImageFolder);
					else
						deserialize(data, ImageFolder);
				}
				catch (Exception ex) when (ex is IndexOutOfRangeException || ex is ArgumentException)
				{
					// Truncated or inconsistent payloads surface as index-out-of-range or argument
					// exceptions from the readers and dictionary adds; they are logged and the
					// cache is dropped. Other exception types propagate to the caller.
					TraceQueue.Info(this, $"DrawingData: Malformed packet data: {ex.Message}");
					rxCache.Clear();
					return false;
				}
				rxCache.Clear();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Resolves a bare file name received in a key frame to a local path, looking first in the
		/// image folder and then in the temp image folder; empty if the name is empty, has invalid
		/// file-name characters or exists in neither.
		/// </summary>
		private String GetFileName(String fileNameOnly)
		{
			try
			{
				if (string.IsNullOrEmpty(fileNameOnly) || !isValidFileName(fileNameOnly))
					return string.Empty;

				return this.GetFileLocationFromImageFolderOrTempImageFolder(fileNameOnly);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, $"Exception getting filename from drawingData: {ex.Message}");
				return string.Empty;
			}
		}

		private string GetFileLocationFromImageFolderOrTempImageFolder(string fileName)
		{
			var mainFolder = Path.Combine(Constants.ImageFolder, Path.GetFileName(fileName) ?? string.Empty);
			if (File.Exists(mainFolder))
				return mainFolder;

			var tempFolder = Path.Combine(Constants.TempImageFolder, Path.GetFileName(fileName) ?? string.Empty);
			return File.Exists(tempFolder) ? tempFolder : string.Empty;
		}

		/// <summary>
		/// Rebuilds every field from a joined payload. It must read fields in exactly the order and
		/// width serialize writes them; adding, removing or reordering a field on one side without
		/// the other shifts every later read. Null or empty input leaves the snapshot untouched.
		/// </summary>
		protected void deserialize(Byte[] Stream, String ImageFolder)
		{
			//handle bad streams
			if (Stream == null || Stream.Length == 0)
				return;

			// Collections are cleared first; the diagnostics and configuration outputs, not
			// cleared here, are reset in their own sections below.
			this.PreviewPixelSpaceIDs.Clear();
			this.StereoPixelSpaceIDs.Clear();
			this.PixelSpaces.Clear();
			this.MixEffects.Clear();
			this.DrawingKeyFrames.Clear();
			this.PreviewDrawingKeyFrames.Clear();
			this.Routers.Clear();
			this.Outputs.Clear();
			this.Inputs.Clear();
			this.Machines.Clear();
			this.Frames.Clear();
			this.RunningScripts.Clear();

			// The payload opens with fourteen one-byte counts, one per collection, so each
			// collection carries at most 255 items; their order is fixed by serialize.
			Int32 index = 0;
			//System Level Counters
			int countSize = Stream[index++];
			int countKF = Stream[index++];
			int countPrevKF = Stream[index++];
			int countMFX = Stream[index++];
			int countRouters = Stream[index++];
			int countOutputs = Stream[index++];
			int countPrev = Stream[index++];
			int countStereo = Stream[index++];
			int countMachines = Stream[index++];
			var countFrames = Stream[index++];
			var countScripts = Stream[index++];
			var countDiags = Stream[index++];
			var countConfigOutputs = Stream[index++];
			var countInputs = Stream[index++];

			//System Level One-offs
			TimeOfDay = new TimeSpan(Stream[index++], Stream[index++], Stream[index++]);
			// PercentComplete and LastFrontPanelMsg are single bytes; the two strings after them
			// are zero-terminated.
			PercentComplete = Stream[index++];
			LastFrontPanelMsg = (FrontPanelDisplayCommand)Stream[index++];
			ProgressString = getString(Stream, ref index);
			ConfigSource = getString(Stream, ref index);
			ConfigLayer = getInt(Stream, ref index);
			ConfigBus = (MixerBus)Stream[index++];
			HardwareType = (HardwareType)Stream[index++];
			StereoMode = (StereoMode)Stream[index++];
			DataObjectVersion = getInt(Stream, ref index);
			DataObjectLastChangeType = (DataTypes)getInt(Stream, ref index);
			// The first system flag byte packs six booleans from bit 0x01 upward; the second byte
			// packs two more.
			Byte flags = Stream[index++];
			this.OpMonOverlay = (flags & 1) > 0;
			this.MachineHalEnabled = (flags & 2) > 0;
			this.RouterHalEnabled = (flags & 4) > 0;
			this.DataIOIdle = (flags & 8) > 0;
			this.PreviewOnlyScriptingEnabled = (flags & 16) > 0;
			this.LiveUpdatesEnabled = (flags & 32) > 0;
			flags = Stream[index++];
			this.LiveUpdatesTemporaryDisabled = (flags & 1) > 0;
			this.IsHDCPEnabled = (flags & 2) > 0;
			this.SystemFrameRate = (FrameRate)Stream[index++];
			this.SystemLayerMode = (SystemLayerMode)Stream[index++];

			/** Frame Configs **/
			for (var i = 0; i < countFrames; i++)
			{
				// Each frame record is its Id byte, FrameAOR as four ints, then model, renewal
				// master frame and capabilities as bytes; the initializer runs top to bottom,
				// which keeps these reads in stream order. A repeated Id makes Add throw an
				// ArgumentException, which FromByteArray treats as malformed data.
				var frameId = Stream[index++];
				this.Frames.Add(frameId, new DrawingFrame
				{
					FrameID = frameId,
					FrameAOR = this.getRectangle(Stream, ref index),
					Model = (HardwareModel)Stream[index++],
					RenewMasterFrameID = Stream[index++],
					Capabilities = (ModelCapability)Stream[index++],
				});
			}

			/** Running Scripts **/
			RunningScripts.Clear();
			for (Int32 i = 0; i < countScripts; i++)
			{
				Int32 key = getInt(Stream, ref index);
				Int64 countDown = getLong(Stream, ref index);
				RunningScripts.Add(key, countDown);
			}

			PreviewPixelSpaceIDs.Clear();
			for (Int32 i = 0; i < countPrev; i++)
			{
				// Preview pairs are two signed 16-bit values, so IDs must stay within -32768 to
				// 32767 to round-trip.
				Int32 pgmID = getShort(Stream, ref index);
				Int32 prvID = getShort(Stream, ref index);
				PreviewPixelSpaceIDs.Add(pgmID, prvID);
			}

			StereoPixelSpaceIDs.Clear();
			for (Int32 i = 0; i < countStereo; i++)
			{
				Int32 k = getShort(Stream, ref index);
				Int32 v = getShort(Stream, ref index);
				StereoPixelSpaceIDs.Add(k, v);
			}

			PixelSpaces.Clear();
			for (Int32 i = 0; i < countSize; i++)
			{
				DrawingPixelSpace pixelSpace = new DrawingPixelSpace();
				pixelSpace.Rect = getRectangle(Stream, ref index);
				// The rectangle comes before the Id here, matching the write order in serialize.
				pixelSpace.Id = getShort(Stream, ref index);
				pixelSpace.Bus = (MixerBus)Stream[index++];
				pixelSpace.Name = getString(Stream, ref index);
				flags = Stream[index++]; // stereo, and other simple bitfields perhaps?
				pixelSpace.Stereoscopic = (flags & 1) > 0;
				PixelSpaces.Add(pixelSpace.Id, pixelSpace);
			}

			MixEffects.Clear();
			for (Int32 i = 0; i < countMFX; i++)
			{
				// Initializer members are evaluated in order, so each property reads the next
				// field of the stream.
				var mixEffect = new DrawingMixEffect()
				{
					Id = getInt(Stream, ref index),
					Name = getString(Stream, ref index),
					Type = (MixEffectType)Stream[index++],
					BottomContentName = getString(Stream, ref index),
					BottomContentThumbnail = getString(Stream, ref index),
					TopContentName = getString(Stream, ref index),
					TopContentThumbnail = getString(Stream, ref index),
					TopContentOpacity = this.getFloat(Stream, ref index),
					BackgroundPixelSpaceId = getInt(Stream, ref index)
				};

				// Usages follow the fixed fields as a one-byte count and that many records.
				Int32 usagesCount = Stream[index++];
				for (int j = 0; j < usagesCount; j++)
				{
					mixEffect.Usages.Add(new DrawingMixEffectUsage
					{
						SourceId = getInt(Stream, ref index),
						UsageType = (DrawingMixEffectUsageType)Stream[index++],
						Label = getString(Stream, ref index),
					});
				}

				flags = Stream[index++];
				mixEffect.TopIsFrozen = (flags & 1) > 0;
				mixEffect.BottomIsFrozen = (flags & 2) > 0;
				mixEffect.TopSupportsFreeze = (flags & 4) > 0;
				mixEffect.BottomSupportsFreeze = (flags & 8) > 0;

				this.MixEffects.Add(mixEffect.Id, mixEffect);
			}

			DrawingKeyFrames.Clear();
			PreviewDrawingKeyFrames.Clear();
			// Program and preview key frames share one run of records: the first countKF go to
			// DrawingKeyFrames, the rest to PreviewDrawingKeyFrames. Both are keyed by LayerID
			// through the indexer, so a repeated LayerID replaces the earlier record.
			Int32 count = countKF + countPrevKF;
			for (Int32 i = 0; i < count; i++)
			{
				DrawingKeyFrame keyFrameData = new DrawingKeyFrame();
				KeyFrame keyFrame = keyFrameData.KeyFrame;
				// The frame index refers to a frame already read above, so the frame section must
				// precede the key frames; an unknown index leaves the default FrameConfig.
				Byte frameIndex = Stream[index++];
				if (Frames.ContainsKey(frameIndex))
					keyFrameData.FrameConfig.CopyFrom(Frames[frameIndex]);

				keyFrameData.MixEffectID = getInt(Stream, ref index);
				keyFrameData.Priority = getShort(Stream, ref index);
				keyFrameData.HActive = getShort(Stream, ref index);
				keyFrameData.VActive = getShort(Stream, ref index);
				keyFrameData.LayerID = getShort(Stream, ref index);
				keyFrameData.LayerIndex = getShort(Stream, ref index);
				keyFrameData.PixelSpaceID = getInt(Stream, ref index);
				keyFrameData.EffectID = getInt(Stream, ref index);
				keyFrameData.LastScript = getInt(Stream, ref index);
				keyFrameData.LastCue = getInt(Stream, ref index);
				// Thumbnails travel as bare file names and are resolved to a local path here.
				keyFrameData.Thumbnail = GetFileName(getString(Stream, ref index));
				keyFrameData.WindowLabel = getString(Stream, ref index);
				keyFrameData.Source = getString(Stream, ref index);
				keyFrameData.LoadedStill = getString(Stream, ref index);
				keyFrameData.LoadedTestPattern = getString(Stream, ref index);
				keyFrameData.SourceRouterID = getInt(Stream, ref index);
				keyFrameData.SourceRouterInput = getInt(Stream, ref index);
				keyFrameData.InputConfigID = getInt(Stream, ref index);
				keyFrameData.CurrentInputID = getInt(Stream, ref index);
				keyFrameData.AspectRatio = getFloat(Stream, ref index);

				keyFrameData.LayerRect = this.getRectangle(Stream, ref index);
				keyFrameData.AoiRect = this.getRectangle(Stream, ref index);

				keyFrameData.StereoMode = (InputStereoMode)Stream[index++];
				keyFrameData.ElementType = (ElementType)Stream[index++];
				keyFrameData.Transparency = Stream[index++];

				// Three flag bytes mix DrawingKeyFrame and KeyFrame booleans; the bit assignment
				// must match serialize bit for bit.
				flags = Stream[index++];
				keyFrameData.IsMixer = (flags & 1) > 0;
				keyFrameData.IsFrozen = (flags & 2) > 0;
				keyFrameData.IsSlave = (flags & 4) > 0;
				keyFrameData.AlwaysRelative = (flags & 8) > 0;
				keyFrame.BorderOutsideSoftBottom = (flags & 16) > 0;
				keyFrame.BorderOutsideSoftLeft = (flags & 32) > 0;
				keyFrame.BorderOutsideSoftRight = (flags & 64) > 0;
				keyFrameData.AutoSyncOnTimingChange = (flags & 128) > 0;

				flags = Stream[index++];
				keyFrame.BorderOutsideSoftTop = (flags & 1) > 0;
				keyFrame.UseDefaultMotionValues = (flags & 2) > 0;
				keyFrameData.IsBackground = (flags & 4) > 0;
				keyFrameData.IsHardwarePreview = (flags & 8) > 0;
				keyFrameData.IsMixing = (flags & 16) > 0;
				keyFrameData.IsWithinPixelSpace = (flags & 32) > 0;
				keyFrameData.HdcpAuthenticated = (flags & 64) > 0;
				keyFrame.ShadowIsEnabled = (flags & 128) > 0;

				flags = Stream[index++];
				keyFrameData.IsLocked = (flags & 1) > 0;
				keyFrameData.IsVisible = (flags & 2) > 0;
				keyFrameData.IsDrawingApplicable = (flags & 4) > 0;
				keyFrameData.IsDualLayerMode = (flags & 8) > 0;
				keyFrameData.HasFrameBuffer = (flags & 16) > 0;
				keyFrameData.InputConnectionDetected = (flags & 32) > 0;

				keyFrame.BorderThickness = getShort(Stream, ref index);
				keyFrame.HSize = (UInt16)getShort(Stream, ref index);
				keyFrame.BorderInsideSoftness = getShort(Stream, ref index);
				keyFrame.BorderOutsideSoftness = getShort(Stream, ref index);
				keyFrame.ShadowHOffset = getShort(Stream, ref index);
				keyFrame.ShadowVOffset = getShort(Stream, ref index);
				keyFrame.ShadowSize = getShort(Stream, ref index);
				keyFrame.ShadowSoftness = getShort(Stream, ref index);
				keyFrame.ShadowTransparency = getShort(Stream, ref index);
				keyFrame.BorderLumaOSBot = getShort(Stream, ref index);
				keyFrame.BorderLumaOSLeft = getShort(Stream, ref index);
				keyFrame.BorderLumaOSRight = getShort(Stream, ref index);
				keyFrame.BorderLumaOSTop = getShort(Stream, ref index);
				keyFrame.HPos = getFloat(Stream, ref index);
				keyFrame.VPos = getFloat(Stream, ref index);
				keyFrame.TopCrop = getFloat(Stream, ref index);
				keyFrame.LeftCrop = getFloat(Stream, ref index);
				keyFrame.RightCrop = getFloat(Stream, ref index);
				keyFrame.BottomCrop = getFloat(Stream, ref index);
				keyFrame.Zoom = getFloat(Stream, ref index);
				keyFrame.AspectRatioOffset = getFloat(Stream, ref index);
				keyFrame.EaseIn = getFloat(Stream, ref index);
				keyFrame.EaseOut = getFloat(Stream, ref index);
				keyFrame.PanH = getInt(Stream, ref index);
				keyFrame.PanV = getInt(Stream, ref index);
				keyFrame.CropAnchor = (CropAnchorTypes)Stream[index++];
				keyFrame.Transparency = Stream[index++];
				keyFrame.Duration = getShort(Stream, ref index);
				keyFrame.CloneMode = (CloneMode)Stream[index++];
				// Clone offsets are a one-byte count followed by that many floats; absolute clone
				// offsets below are a count followed by ints.
				keyFrame.CloneOffsets = new Single[Stream[index++]];
				for (Int32 j = 0; j < keyFrame.CloneOffsets.Length; j++)
					keyFrame.CloneOffsets[j] = getFloat(Stream, ref index);
				keyFrameData.AbsoluteCloneOffsets = new Int32[Stream[index++]];
				for (Int32 j = 0; j < keyFrameData.AbsoluteCloneOffsets.Length; j++)
					keyFrameData.AbsoluteCloneOffsets[j] = getInt(Stream, ref index);
				keyFrame.BorderRed = Stream[index++];
				keyFrame.BorderGreen = Stream[index++];
				keyFrame.BorderBlue = Stream[index++];
				keyFrame.ShadowRed = Stream[index++];
				keyFrame.ShadowGreen = Stream[index++];
				keyFrame.ShadowBlue = Stream[index++];
				keyFrame.BorderShapeSource = (ShapeSource)Stream[index++];
				keyFrame.BorderShape = (ShapeType)Stream[index++];
				keyFrame.BorderShapeFile = getString(Stream, ref index);
				keyFrame.BorderShapeStretch = (Stretch)Stream[index++];
				keyFrame.BorderShapeStretchAR = getFloat(Stream, ref index);
				keyFrame.BorderFillSource = (TextureFillSource)Stream[index++];
				keyFrame.BorderTextureType = (TextureType)Stream[index++];
				keyFrame.BorderTileMode = (TextureTileMode)Stream[index++];
				keyFrame.BorderTextureFile = getString(Stream, ref index);

				// The mix effect link needs the mix effect section read earlier; an ID of -1 or
				// one not present leaves MixEffect unset.
				if (keyFrameData.MixEffectID != -1 && this.MixEffects.ContainsKey(keyFrameData.MixEffectID))
				{
					keyFrameData.MixEffect = this.MixEffects[keyFrameData.MixEffectID];
				}

				if (i < countKF)
					DrawingKeyFrames[keyFrameData.LayerID] = keyFrameData;
				else
					PreviewDrawingKeyFrames[keyFrameData.LayerID] = keyFrameData;
			}

			Routers.Clear();
			for (Int32 i = 0; i < countRouters; i++)
			{
				DrawingDataRouter router = new DrawingDataRouter();
				router.Name = getString(Stream, ref index);
				router.TransportType = getString(Stream, ref index);
				router.RouterType = getString(Stream, ref index);
				router.IPAddress = getString(Stream, ref index);
				Byte flag = Stream[index++];
				router.IPRouter = ((flag & 1) > 0);
				router.SerialRouter = ((flag & 2) > 0);
				router.LevelControlledRouter = ((flag & 4) > 0);
				router.Id = Stream[index++];
				router.Inputs = getShort(Stream, ref index);
				router.Outputs = getShort(Stream, ref index);
				router.Port = Stream[index++];
				router.ConnectorType = (ConnectorType)Stream[index++];
				router.ControlLevel = getInt(Stream, ref index);
				router.LevelCount = getInt(Stream, ref index);
				Byte patchCount = Stream[index++];
				router.Patch.Clear();
				for (Int32 p = 0; p < patchCount; p++)
				{
					Int32 o = Stream[index++];
					Int32 routerid = Stream[index++];
					Int32 routerInput = Stream[index++];
					// Downstream router IDs use 0xFF for -1 and 0xFE for -2, the reverse of the
					// mapping in serialize; other values pass through unchanged.
					if (routerid == 0xFF)
						routerid = -1;
					else if (routerid == 0xFE)
						routerid = -2;
					router.SetRouterOutputPatch(o, routerid, routerInput);
				}
				for (Int32 o = 0; o < router.Outputs; o++)
				{
					// Crosspoint width depends on the router's input count read above: 255 or more
					// inputs use signed 16-bit values, so 0xFF 0xFF reads back as -1; fewer inputs
					// use one byte where 0xFF means -1. A 300-input router with 8 outputs thus
					// takes 16 bytes here, a 16-input one 8.
					if (router.Inputs >= 0xFF)
					{
						router.Crosspoints[o] = getShort(Stream, ref index);
					}
					else
					{
						Int32 pt = Stream[index++];
						if (pt == 0xFF)
							pt = -1;
						router.Crosspoints[o] = pt;
					}
				}
				Routers.Add(router);
			}

			/** Machines **/
			Machines.Clear();
			for (Int32 i = 0; i < countMachines; i++)
			{
				DrawingDataMachine machine = new DrawingDataMachine();
				MachineStatus stat = machine.Status;
				machine.Port = Stream[index++];
				machine.LastPlayItemID = getInt(Stream, ref index);
				FrameRate fr = (FrameRate)Stream[index++];
				Int64 l = getLong(Stream, ref index);
				// Machine time is rebuilt from a frame-rate byte and an 8-byte frame count.
				machine.Time.Set(fr, l);
				flags = Stream[index++];
				stat.Cued = (flags & 1) > 0;
				stat.Ejecting = (flags & 2) > 0;
				stat.FastForwarding = (flags & 4) > 0;
				stat.Jog = (flags & 8) > 0;
				stat.Local = (flags & 16) > 0;
				stat.Playing = (flags & 32) > 0;
				stat.Recording = (flags & 64) > 0;
				stat.Rewinding = (flags & 128) > 0;
				flags = Stream[index++];
				stat.ServoLock = (flags & 1) > 0;
				stat.ServoRefMissing = (flags & 2) > 0;
				stat.Shuttle = (flags & 4) > 0;
				stat.Standby = (flags & 8) > 0;
				stat.Still = (flags & 16) > 0;
				stat.Stopped = (flags & 32) > 0;
				stat.TapeDir = (flags & 64) > 0;
				stat.TapeOut = (flags & 128) > 0;
				flags = Stream[index++];
				stat.TsoMode = (flags & 1) > 0;
				stat.Var = (flags & 2) > 0;

				Machines.Add(machine);
			}

			/** Outputs **/
			Outputs.Clear();
			for (Int32 i = 0; i < countOutputs; i++)
			{
				DrawingOutput output = new DrawingOutput();
				output.ID = getShort(Stream, ref index);
				output.PortId = getShort(Stream, ref index);
				output.FrameID = getShort(Stream, ref index);
				output.RenewalMasterFrameID = getShort(Stream, ref index);
				output.HActive = getShort(Stream, ref index);
				output.VActive = getShort(Stream, ref index);
				output.HTotal = getShort(Stream, ref index);
				output.VTotal = getShort(Stream, ref index);
				output.Capabilities = (OutputCapability)getShort(Stream, ref index);
				// One OutputFlags byte carries Interlaced and IsFrameLocked.
				OutputFlags flag = (OutputFlags)Stream[index++];
				output.Interlaced = flag.HasFlag(OutputFlags.Interlaced);
				output.IsFrameLocked = flag.HasFlag(OutputFlags.IsFrameLocked);
				output.RefreshRate = getFloat(Stream, ref index);
				output.Name = getString(Stream, ref index);
				output.HdcpStatus = (HdcpLinkStatus)Stream[index++];
				output.OutputMode = (OutputMode)Stream[index++];
				output.Rotation = (RotationMode)Stream[index++];
				output.MST = (MST)Stream[index++];
				output.AuxSource = getString(Stream, ref index);
				output.AuxInput = Stream[index++];
				output.UnscaledAuxSourceType = (UnscaledAuxSourceType)Stream[index++];
				output.UnscaledAuxSourceId = getInt(Stream, ref index);

				output.ScaledSource = this.getRectangle(Stream, ref index);
				output.ScaledDest = this.getRectangle(Stream, ref index);

				// A one-byte count of output rectangles, each taking 16 bytes.
				Int32 rectCount = Stream[index++];
				for (Int32 u = 0; u < rectCount; ++u)
					output.Rectangles.Add(this.getRectangle(Stream, ref index));

				this.Outputs.Add(output);
			}

			/** Hosed Warnings **/
			DiagnosticWarnings = new SortedList<DiagnosticType, DiagnosticStatus>();
			// Each diagnostic record is the status byte and then the type byte; DiagnosticWarnings
			// was replaced by a new list just above.
			for (Int32 i = 0; i < countDiags; i++)
			{
				var diagStatus = (DiagnosticStatus)Stream[index++];
				var diagType = (DiagnosticType)Stream[index++];
				DiagnosticWarnings.Add(diagType, diagStatus);
			}

			/** Config Outputs **/
			ConfigOutputs.Clear();
			for (Int32 i = 0; i < countConfigOutputs; i++)
			{
				// Configuration output IDs travel as single bytes, so only 0 to 255 round-trip.
				ConfigOutputs.Add(Stream[index++]);
			}

			/** Input Sources **/
			for (Int32 i = 0; i < countInputs; i++)
			{
				// Each input name is a zero-terminated string, in input-ID order, with its count
				// taken from the header.
				Inputs.Add(getString(Stream, ref index));
			}
		}

		/// <summary>
		/// Serializes object and breaks data into packets ready to be sent out (in order)
		/// </summary>
		/// <param name="compress">Indicates whether to compress data</param>
		/// <param name="userHeader">Additional data that should appear before the data sent by this serializer</param>
		/// <returns></returns>
		public Boolean ToPacketArray(Byte SequenceID, Boolean compress, Byte[] userHeader, List<Byte[]> packets, out Int32 packetCount, out Int32 lastpacketSize)
		{
			// Both outs are zeroed first so a failed serialization still leaves them defined.
			lastpacketSize = 0;
			packetCount = 0;

			try
			{
				//copy data to packets
				Int32 bytesWritten;
				Byte[] sourceData = serialize(compress, out bytesWritten);
				// packetCount is the payload size rounded up to whole packets: 3000 bytes gives 2
				// full packets plus a remainder of 200, so 3 packets. Packet index and count are
				// single bytes in the header.
				packetCount = bytesWritten / PACKET_DATA_SIZE;

				if (bytesWritten % PACKET_DATA_SIZE > 0)
					packetCount++;


				// The caller's packets list is reused: it grows with buffers sized for payload,
				// header and user header but never shrinks, so it can hold more buffers than
				// packetCount; only the first packetCount are filled.
				Int32 headerOffset = userHeader == null ? 0 : userHeader.Length;
				//make sure we have enough blank packets in our collection
				while (packets.Count < packetCount)
					packets.Add(new Byte[PACKET_DATA_SIZE + HEADER_SIZE + headerOffset]);

				//for each packet
				for (Int32 packetIndex = 0; packetIndex < packetCount; packetIndex++)
				{
					// Payload offset of this packet in the serialized data; every packet but the
					// last carries a full 1400 bytes.
					Int32 sourceIndex = packetIndex * PACKET_DATA_SIZE;

					//calculate packet size
					if (packetIndex == packetCount - 1)
						lastpacketSize = bytesWritten - sourceIndex;
					else
						lastpacketSize = PACKET_DATA_SIZE;

					Int32 destinationIndex = 0;
					Byte[] targetPacket = packets[packetIndex];

					//add user header (outside of cookie, opsize, sequence, packet, packetcount, and packet data size
					if (headerOffset > 0)
					{
						Array.Copy(userHeader!, 0, targetPacket, 0, headerOffset);
						destinationIndex += headerOffset;
					}
					// Cookie and opcode, then sequence, index, count and 16-bit payload length, in
					// the order FromByteArray reads them.
					packets[packetIndex][destinationIndex++] = VERSION;
					packets[packetIndex][destinationIndex++] = (Byte)(compress ? 0x43 : 0x44);

					//add metadata
					packets[packetIndex][destinationIndex++] = SequenceID;
					packets[packetIndex][destinationIndex++] = (Byte)packetIndex;
					packets[packetIndex][destinationIndex++] = (Byte)packetCount;
					// The length field counts only this packet's payload. After the copy
					// lastpacketSize grows to the full on-wire size, so on return it is the byte
					// count to send for the last packet, for example 200 + 7 + the user header
					// length.
					packets[packetIndex][destinationIndex++] = (byte)(lastpacketSize & 0xFF);
					packets[packetIndex][destinationIndex++] = (byte)((lastpacketSize >> 8) & 0xFF);

					//copy data
					Array.Copy(sourceData, sourceIndex, targetPacket, destinationIndex, lastpacketSize);

					//add the headers into the size caclulation after data copy
					lastpacketSize = lastpacketSize + headerOffset + HEADER_SIZE;
				}
				return true;
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception serializing to packets: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Writes the whole snapshot into txBuffer and returns either that buffer or its compressed
		/// form; bytesWritten, not the array length, tells how many bytes are valid. The field
		/// order here is the wire format that deserialize reads.
		/// </summary>
		protected byte[] serialize(bool compressData, out int bytesWritten)
		{
			int index = 0;
			int count = 0;
			int size = 0;


			try
			{
				// txBuffer is created once at 20000 bytes and kept across calls; it only grows, by
				// doubling in the catch below.
				if (txBuffer == null)
					txBuffer = new byte[20000];

				//System Level Counters
				txBuffer[index++] = (byte)PixelSpaces.Count;
				txBuffer[index++] = (byte)DrawingKeyFrames.Count;
				txBuffer[index++] = (byte)PreviewDrawingKeyFrames.Count;
				txBuffer[index++] = (byte)MixEffects.Count;
				txBuffer[index++] = (byte)Routers.Count;
				txBuffer[index++] = (byte)Outputs.Count;
				txBuffer[index++] = (byte)PreviewPixelSpaceIDs.Count;
				txBuffer[index++] = (byte)StereoPixelSpaceIDs.Count;
				txBuffer[index++] = (byte)Machines.Count;
				txBuffer[index++] = (byte)Frames.Count;
				txBuffer[index++] = (byte)RunningScripts.Count;
				txBuffer[index++] = (byte)DiagnosticWarnings.Count;
				txBuffer[index++] = (byte)ConfigOutputs.Count;
				txBuffer[index++] = (byte)Inputs.Count;

				//System Level One-offs
				txBuffer[index++] = (byte)TimeOfDay.Hours;
				txBuffer[index++] = (byte)TimeOfDay.Minutes;
				txBuffer[index++] = (byte)TimeOfDay.Seconds;
				txBuffer[index++] = PercentComplete;
				txBuffer[index++] = (byte)LastFrontPanelMsg;
				// Strings are written as ASCII followed by a zero byte; a null or empty string is
				// the zero byte alone.
				if (!string.IsNullOrEmpty(ProgressString))
					index += encoding.GetBytes(ProgressString, 0, ProgressString.Length, txBuffer, index);
				txBuffer[index++] = 0;
				if (!string.IsNullOrEmpty(ConfigSource))
					index += encoding.GetBytes(ConfigSource, 0, ConfigSource.Length, txBuffer, index);
				txBuffer[index++] = 0;
				// 32-bit values are written low byte first, matching getInt on the reading side.
				txBuffer[index++] = (byte)(ConfigLayer & 0xFF);
				txBuffer[index++] = (byte)((ConfigLayer >> 8) & 0xFF);
				txBuffer[index++] = (byte)((ConfigLayer >> 16) & 0xFF);
				txBuffer[index++] = (byte)((ConfigLayer >> 24) & 0xFF);
				txBuffer[index++] = (byte)ConfigBus;
				txBuffer[index++] = (byte)HardwareType;
				txBuffer[index++] = (byte)StereoMode;
				txBuffer[index++] = (byte)(DataObjectVersion & 0xFF);
				txBuffer[index++] = (byte)((DataObjectVersion >> 8) & 0xFF);
				txBuffer[index++] = (byte)((DataObjectVersion >> 16) & 0xFF);
				txBuffer[index++] = (byte)((DataObjectVersion >> 24) & 0xFF);
				Int32 lct = (Int32)DataObjectLastChangeType;
				txBuffer[index++] = (byte)(lct & 0xFF);
				txBuffer[index++] = (byte)((lct >> 8) & 0xFF);
				txBuffer[index++] = (byte)((lct >> 16) & 0xFF);
				txBuffer[index++] = (byte)((lct >> 24) & 0xFF);
				// Bit positions must match the reads in deserialize: 0x01 overlay, 0x02 machine
				// HAL, 0x04 router HAL, 0x08 data IO idle, 0x10 preview-only scripting, 0x20 live
				// updates.
				Byte systemFlags = 0;
				systemFlags |= (OpMonOverlay ? (byte)0x01 : (byte)0x00);
				systemFlags |= (MachineHalEnabled ? (byte)0x02 : (byte)0x00);
				systemFlags |= (RouterHalEnabled ? (byte)0x04 : (byte)0x00);
				systemFlags |= (DataIOIdle ? (byte)0x08 : (byte)0x00);
				systemFlags |= (PreviewOnlyScriptingEnabled ? (byte)0x10 : (byte)0x00);
				systemFlags |= (LiveUpdatesEnabled ? (byte)0x20 : (byte)0x00);
				txBuffer[index++] = systemFlags;
				systemFlags = 0;
				systemFlags |= (LiveUpdatesTemporaryDisabled ? (byte)0x01 : (byte)0x00);
				systemFlags |= (IsHDCPEnabled ? (byte)0x02 : (byte)0x00);
				txBuffer[index++] = systemFlags;
				txBuffer[index++] = (byte)this.SystemFrameRate;
				txBuffer[index++] = (byte)this.SystemLayerMode;

				/** Frame Configurations **/
				foreach (var frameConfig in this.Frames.Values)
				{
					// Frame Id, model, renewal master frame and capabilities are each cut to one
					// byte.
					txBuffer[index++] = (byte)frameConfig.FrameID;
					this.addRectangle(txBuffer, ref index, frameConfig.FrameAOR);	// RectangleI FrameAOR
					txBuffer[index++] = (byte)frameConfig.Model;                    // HardwareModel Model
					txBuffer[index++] = (byte)frameConfig.RenewMasterFrameID;       // byte RenewMasterFrameID
					txBuffer[index++] = (byte)frameConfig.Capabilities;             // ModelCapability Capabilities
				}

				// Each running script is a 4-byte Id and an 8-byte countdown, 12 bytes per entry.
				size = RunningScripts.Count;
				for (Int32 i = 0; i < size; i++)
					{
						Int32 key = RunningScripts.Keys[i];
						txBuffer[index++] = (byte)(key & 0xFF);
						txBuffer[index++] = (byte)((key >> 8) & 0xFF);
						txBuffer[index++] = (byte)((key >> 16) & 0xFF);
						txBuffer[index++] = (byte)((key >> 24) & 0xFF);
						Int64 value = RunningScripts[key];
						txBuffer[index++] = (byte)(value & 0xFF);
						txBuffer[index++] = (byte)((value >> 8) & 0xFF);
						txBuffer[index++] = (byte)((value >> 16) & 0xFF);
						txBuffer[index++] = (byte)((value >> 24) & 0xFF);
						txBuffer[index++] = (byte)((value >> 32) & 0xFF);
						txBuffer[index++] = (byte)((value >> 40) & 0xFF);
						txBuffer[index++] = (byte)((value >> 48) & 0xFF);
						txBuffer[index++] = (byte)((value >> 56) & 0xFF);
					}
					// Preview and stereo pairs keep only the low 16 bits of each ID.
					size = PreviewPixelSpaceIDs.Count;
					for (Int32 i = 0; i < size; i++)
					{
						Int32 key = PreviewPixelSpaceIDs.Keys[i];
						txBuffer[index++] = (byte)(key & 0xFF);
						txBuffer[index++] = (byte)((key >> 8) & 0xFF);
						Int32 value = PreviewPixelSpaceIDs[key];
						txBuffer[index++] = (byte)(value & 0xFF);
						txBuffer[index++] = (byte)((value >> 8) & 0xFF);
					}
					size = StereoPixelSpaceIDs.Count;
					for (Int32 i = 0; i < size; i++)
					{
						Int16 key = (Int16)StereoPixelSpaceIDs.Keys[i];
						txBuffer[index++] = (byte)(key & 0xFF);
						txBuffer[index++] = (byte)((key >> 8) & 0xFF);
						Int16 value = (Int16)StereoPixelSpaceIDs[key];
						txBuffer[index++] = (byte)(value & 0xFF);
						txBuffer[index++] = (byte)((value >> 8) & 0xFF);
					}
					{
						// Pixel spaces in ascending Id order: rectangle, 16-bit Id, bus, name,
						// then a flag byte with bit 0x01 for stereoscopic.
						size = PixelSpaces.Count;
						for (Int32 i = 0; i < size; i++)
						{
							PixelSpace pixelSpace = PixelSpaces.Values[i];
							this.addRectangle(txBuffer, ref index, pixelSpace.Rect);
							txBuffer[index++] = (byte)(pixelSpace.Id & 0xFF);
							txBuffer[index++] = (byte)((pixelSpace.Id >> 8) & 0xFF);
							txBuffer[index++] = (byte)pixelSpace.Bus;
							addString(txBuffer, ref index, pixelSpace.Name);
							Byte pvBoolsFlags = 0;
							if (pixelSpace.Stereoscopic)
								pvBoolsFlags |= 0x01;
							txBuffer[index++] = pvBoolsFlags;
						}
					}
					size = MixEffects.Count;
					for (Int32 i = 0; i < size; i++)
					{
						var mixEffect = this.MixEffects.Values[i];
						this.addInt(txBuffer, ref index, mixEffect.Id);
						this.addString(txBuffer, ref index, mixEffect.Name);
						txBuffer[index++] = (byte)mixEffect.Type;
						this.addString(txBuffer, ref index, mixEffect.BottomContentName);
						this.addString(txBuffer, ref index, mixEffect.BottomContentThumbnail);
						this.addString(txBuffer, ref index, mixEffect.TopContentName);
						this.addString(txBuffer, ref index, mixEffect.TopContentThumbnail);
						this.addFloat(txBuffer, ref index, (float)mixEffect.TopContentOpacity);
						this.addInt(txBuffer, ref index, mixEffect.BackgroundPixelSpaceId);
						// Usage count as one byte, then each usage as source Id, type byte and
						// label.
						txBuffer[index++] = (Byte)mixEffect.Usages.Count;

						foreach (var usage in mixEffect.Usages)
						{
							this.addInt(txBuffer, ref index, usage.SourceId);
							txBuffer[index++] = (Byte)usage.UsageType;
							this.addString(txBuffer, ref index, usage.Label);
						}

						Byte mixFlags = 0;
						if (mixEffect.TopIsFrozen)
							mixFlags |= 0x01;
						if (mixEffect.BottomIsFrozen)
							mixFlags |= 0x02;
						if (mixEffect.TopSupportsFreeze)
							mixFlags |= 0x04;
						if (mixEffect.BottomSupportsFreeze)
							mixFlags |= 0x08;
						txBuffer[index++] = mixFlags;
					}

					// Program key frames are written first, then preview ones, each in ascending
					// key order; deserialize splits them again at the program count from the
					// header.
					count = DrawingKeyFrames.Count + PreviewDrawingKeyFrames.Count;
					for (Int32 i = 0; i < count; i++)
					{
						DrawingKeyFrame dkf;
						if (i < DrawingKeyFrames.Count)
							dkf = DrawingKeyFrames.Values[i];
						else
							dkf = PreviewDrawingKeyFrames.Values[i - DrawingKeyFrames.Count];

						KeyFrame kf = dkf.KeyFrame;
						// Each record opens with the frame Id byte that deserialize uses to copy
						// the frame config back.
						txBuffer[index++] = (byte)dkf.FrameConfig.FrameID;

						this.addInt(txBuffer, ref index, dkf.MixEffectID);

						txBuffer[index++] = (byte)(dkf.Priority & 0xFF);
						txBuffer[index++] = (byte)((dkf.Priority >> 8) & 0xFF);
						txBuffer[index++] = (byte)(dkf.HActive & 0xFF);
						txBuffer[index++] = (byte)((dkf.HActive >> 8) & 0xFF);
						txBuffer[index++] = (byte)(dkf.VActive & 0xFF);
						txBuffer[index++] = (byte)((dkf.VActive >> 8) & 0xFF);
						txBuffer[index++] = (byte)(dkf.LayerID & 0xFF);
						txBuffer[index++] = (byte)((dkf.LayerID >> 8) & 0xFF);
						txBuffer[index++] = (byte)(dkf.LayerIndex & 0xFF);
						txBuffer[index++] = (byte)((dkf.LayerIndex >> 8) & 0xFF);
						txBuffer[index++] = (byte)(dkf.PixelSpaceID & 0xFF);
						txBuffer[index++] = (byte)((dkf.PixelSpaceID >> 8) & 0xFF);
						txBuffer[index++] = (byte)((dkf.PixelSpaceID >> 16) & 0xFF);
						txBuffer[index++] = (byte)((dkf.PixelSpaceID >> 24) & 0xFF);
						txBuffer[index++] = (byte)(dkf.EffectID & 0xFF);
						txBuffer[index++] = (byte)((dkf.EffectID >> 8) & 0xFF);
						txBuffer[index++] = (byte)((dkf.EffectID >> 16) & 0xFF);
						txBuffer[index++] = (byte)((dkf.EffectID >> 24) & 0xFF);
						txBuffer[index++] = (byte)(dkf.LastScript & 0xFF);
						txBuffer[index++] = (byte)((dkf.LastScript >> 8) & 0xFF);
						txBuffer[index++] = (byte)((dkf.LastScript >> 16) & 0xFF);
						txBuffer[index++] = (byte)((dkf.LastScript >> 24) & 0xFF);
						txBuffer[index++] = (byte)(dkf.LastCue & 0xFF);
						txBuffer[index++] = (byte)((dkf.LastCue >> 8) & 0xFF);
						txBuffer[index++] = (byte)((dkf.LastCue >> 16) & 0xFF);
						txBuffer[index++] = (byte)((dkf.LastCue >> 24) & 0xFF);
						// Only the file name part of the thumbnail is sent; the receiver resolves
						// it against its own image folders.
						if (!string.IsNullOrEmpty(dkf.Thumbnail))
						{
							string thumb = this.getShortFileName(dkf.Thumbnail);
							index += encoding.GetBytes(thumb, 0, thumb.Length, txBuffer, index);
						}
						txBuffer[index++] = 0;
						if (!string.IsNullOrEmpty(dkf.WindowLabel))
							index += encoding.GetBytes(dkf.WindowLabel, 0, dkf.WindowLabel.Length, txBuffer, index);
						txBuffer[index++] = 0;
						if (!string.IsNullOrEmpty(dkf.Source))
							index += encoding.GetBytes(dkf.Source, 0, dkf.Source.Length, txBuffer, index);
						txBuffer[index++] = 0;
						// The loaded still name is written only when IsStillLoaded is set;
						// otherwise an empty string goes out.
						if (dkf.IsStillLoaded)
							index += encoding.GetBytes(dkf.LoadedStill, 0, dkf.LoadedStill.Length, txBuffer, index);
						txBuffer[index++] = 0;
						if (!string.IsNullOrEmpty(dkf.LoadedTestPattern))
							index += encoding.GetBytes(dkf.LoadedTestPattern, 0, dkf.LoadedTestPattern.Length, txBuffer, index);
						txBuffer[index++] = 0;

						txBuffer[index++] = (byte)(dkf.SourceRouterID & 0xFF);
						txBuffer[index++] = (byte)((dkf.SourceRouterID >> 8) & 0xFF);
						txBuffer[index++] = (byte)((dkf.SourceRouterID >> 16) & 0xFF);
						txBuffer[index++] = (byte)((dkf.SourceRouterID >> 24) & 0xFF);
						txBuffer[index++] = (byte)(dkf.SourceRouterInput & 0xFF);
						txBuffer[index++] = (byte)((dkf.SourceRouterInput >> 8) & 0xFF);
						txBuffer[index++] = (byte)((dkf.SourceRouterInput >> 16) & 0xFF);
						txBuffer[index++] = (byte)((dkf.SourceRouterInput >> 24) & 0xFF);
						txBuffer[index++] = (byte)(dkf.InputConfigID & 0xFF);
						txBuffer[index++] = (byte)((dkf.InputConfigID >> 8) & 0xFF);
						txBuffer[index++] = (byte)((dkf.InputConfigID >> 16) & 0xFF);
						txBuffer[index++] = (byte)((dkf.InputConfigID >> 24) & 0xFF);
						txBuffer[index++] = (byte)(dkf.CurrentInputID & 0xFF);
						txBuffer[index++] = (byte)((dkf.CurrentInputID >> 8) & 0xFF);
						txBuffer[index++] = (byte)((dkf.CurrentInputID >> 16) & 0xFF);
						txBuffer[index++] = (byte)((dkf.CurrentInputID >> 24) & 0xFF);
						this.addFloat(txBuffer, ref index, dkf.AspectRatio);

						this.addRectangle(txBuffer, ref index, dkf.LayerRect);
						this.addRectangle(txBuffer, ref index, dkf.AoiRect);

						txBuffer[index++] = (byte)dkf.StereoMode;
						txBuffer[index++] = (byte)dkf.ElementType;
						txBuffer[index++] = dkf.Transparency;
						Byte boolsFlags = 0;
						if (dkf.IsMixer)
							boolsFlags |= 0x01;
						if (dkf.IsFrozen)
							boolsFlags |= 0x02;
						if (dkf.IsSlave)
							boolsFlags |= 0x04;
						if (dkf.AlwaysRelative)
							boolsFlags |= 0x08;
						if (kf.BorderOutsideSoftBottom)
							boolsFlags |= 0x10;
						if (kf.BorderOutsideSoftLeft)
							boolsFlags |= 0x20;
						if (kf.BorderOutsideSoftRight)
							boolsFlags |= 0x40;
						if (dkf.AutoSyncOnTimingChange)
							boolsFlags |= 0x80;
						txBuffer[index++] = boolsFlags;
						boolsFlags = 0;
						if (kf.BorderOutsideSoftTop)
							boolsFlags |= 0x01;
						if (kf.UseDefaultMotionValues)
							boolsFlags |= 0x02;
						if (dkf.IsBackground)
							boolsFlags |= 0x04;
						if (dkf.IsHardwarePreview)
							boolsFlags |= 0x08;
						if (dkf.IsMixing)
							boolsFlags |= 0x10;
						if (dkf.IsWithinPixelSpace)
							boolsFlags |= 0x20;
						if (dkf.HdcpAuthenticated)
							boolsFlags |= 0x40;
						if (kf.ShadowIsEnabled)
							boolsFlags |= 0x80;
						txBuffer[index++] = boolsFlags;
						boolsFlags = 0;
						if (dkf.IsLocked) boolsFlags |= 0x01;
						if (dkf.IsVisible) boolsFlags |= 0x02;
						if (dkf.IsDrawingApplicable)
							boolsFlags |= 0x04;
						if (dkf.IsDualLayerMode)
							boolsFlags |= 0x08;
						if (dkf.HasFrameBuffer)
							boolsFlags |= 0x10;
						if (dkf.InputConnectionDetected)
							boolsFlags |= 0x20;
						txBuffer[index++] = boolsFlags;

						txBuffer[index++] = ((Byte)(kf.BorderThickness & 0xFF));
						txBuffer[index++] = ((Byte)((kf.BorderThickness >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.HSize & 0xFF));
						txBuffer[index++] = ((Byte)((kf.HSize >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.BorderInsideSoftness & 0xFF));
						txBuffer[index++] = ((Byte)((kf.BorderInsideSoftness >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.BorderOutsideSoftness & 0xFF));
						txBuffer[index++] = ((Byte)((kf.BorderOutsideSoftness >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.ShadowHOffset & 0xFF));
						txBuffer[index++] = ((Byte)((kf.ShadowHOffset >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.ShadowVOffset & 0xFF));
						txBuffer[index++] = ((Byte)((kf.ShadowVOffset >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.ShadowSize & 0xFF));
						txBuffer[index++] = ((Byte)((kf.ShadowSize >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.ShadowSoftness & 0xFF));
						txBuffer[index++] = ((Byte)((kf.ShadowSoftness >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.ShadowTransparency & 0xFF));
						txBuffer[index++] = ((Byte)((kf.ShadowTransparency >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.BorderLumaOSBot & 0xFF));
						txBuffer[index++] = ((Byte)((kf.BorderLumaOSBot >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.BorderLumaOSLeft & 0xFF));
						txBuffer[index++] = ((Byte)((kf.BorderLumaOSLeft >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.BorderLumaOSRight & 0xFF));
						txBuffer[index++] = ((Byte)((kf.BorderLumaOSRight >> 8) & 0xFF));
						txBuffer[index++] = ((Byte)(kf.BorderLumaOSTop & 0xFF));
						txBuffer[index++] = ((Byte)((kf.BorderLumaOSTop >> 8) & 0xFF));
						// These ten floats are written in the order deserialize reads them, HPos
						// through EaseOut.
						this.addFloat(txBuffer, ref index, kf.HPos, kf.VPos, kf.TopCrop, kf.LeftCrop, kf.RightCrop, kf.BottomCrop, kf.Zoom,
							kf.AspectRatioOffset, kf.EaseIn, kf.EaseOut);
						txBuffer[index++] = (byte)(kf.PanH & 0xFF);
						txBuffer[index++] = (byte)((kf.PanH >> 8) & 0xFF);
						txBuffer[index++] = (byte)((kf.PanH >> 16) & 0xFF);
						txBuffer[index++] = (byte)((kf.PanH >> 24) & 0xFF);
						txBuffer[index++] = (byte)(kf.PanV & 0xFF);
						txBuffer[index++] = (byte)((kf.PanV >> 8) & 0xFF);
						txBuffer[index++] = (byte)((kf.PanV >> 16) & 0xFF);
						txBuffer[index++] = (byte)((kf.PanV >> 24) & 0xFF);
						txBuffer[index++] = (byte)kf.CropAnchor;
						txBuffer[index++] = kf.Transparency;
						txBuffer[index++] = (byte)(kf.Duration & 0xFF);
						txBuffer[index++] = (byte)((kf.Duration >> 8) & 0xFF);
						txBuffer[index++] = (byte)kf.CloneMode;
						txBuffer[index++] = (byte)kf.CloneOffsets.Length;
						for (Int32 f= 0; f < kf.CloneOffsets.Length; f++)
							this.addFloat(txBuffer, ref index, kf.CloneOffsets[f]);
						// A null AbsoluteCloneOffsets goes out as count 0, and addInt writes
						// nothing for it.
						txBuffer[index++] = (byte)(dkf.AbsoluteCloneOffsets?.Length ?? 0);
						this.addInt(txBuffer, ref index, dkf.AbsoluteCloneOffsets);
						txBuffer[index++] = kf.BorderRed;
						txBuffer[index++] = kf.BorderGreen;
						txBuffer[index++] = kf.BorderBlue;
						txBuffer[index++] = kf.ShadowRed;
						txBuffer[index++] = kf.ShadowGreen;
						txBuffer[index++] = kf.ShadowBlue;
						txBuffer[index++] = (byte)kf.BorderShapeSource;
						txBuffer[index++] = (byte)kf.BorderShape;
						this.addString(txBuffer, ref index, kf.BorderShapeFile);
						txBuffer[index++] = (byte)kf.BorderShapeStretch;
						this.addFloat(txBuffer, ref index, kf.BorderShapeStretchAR);
						txBuffer[index++] = (byte)kf.BorderFillSource;
						txBuffer[index++] = (byte)kf.BorderTextureType;
						txBuffer[index++] = (byte)kf.BorderTileMode;
						this.addString(txBuffer, ref index, kf.BorderTextureFile);
					}
				
				// Router records: four zero-terminated strings, a flag byte, then fixed-width
				// numbers, the patch table and the crosspoints.
				size = Routers.Count;
				for (Int32 i = 0; i < size; i++)
				{
					DrawingDataRouter router = Routers[i];
					if (!string.IsNullOrEmpty(router.Name))
						index += encoding.GetBytes(router.Name, 0, router.Name.Length, txBuffer, index);
					txBuffer[index++] = 0;

					if (!string.IsNullOrEmpty(router.TransportType))
						index += encoding.GetBytes(router.TransportType, 0, router.TransportType.Length, txBuffer, index);
					txBuffer[index++] = 0;

					if (!string.IsNullOrEmpty(router.RouterType))
						index += encoding.GetBytes(router.RouterType, 0, router.RouterType.Length, txBuffer, index);
					txBuffer[index++] = 0;

					if (!string.IsNullOrEmpty(router.IPAddress))
						index += encoding.GetBytes(router.IPAddress, 0, router.IPAddress.Length, txBuffer, index);
					txBuffer[index++] = 0;

					Byte flag = 0;
					if (router.IPRouter)
						flag = (Byte)(flag | 1);
					if (router.SerialRouter)
						flag = (Byte)(flag | 2);
					if (router.LevelControlledRouter)
						flag = (Byte)(flag | 4);
					txBuffer[index++] = flag;
					txBuffer[index++] = (Byte)router.Id;
					// Inputs and Outputs take 16 bits each; ControlLevel and LevelCount below take
					// 32 bits.
					txBuffer[index++] = (Byte)(router.Inputs);
					txBuffer[index++] = (Byte)((router.Inputs >> 8) & 0xFF);
					txBuffer[index++] = (Byte)(router.Outputs);
					txBuffer[index++] = (Byte)((router.Outputs >> 8) & 0xFF);
					txBuffer[index++] = (Byte)router.Port;
					txBuffer[index++] = (Byte)(router.ConnectorType);
					txBuffer[index++] = (Byte)((router.ControlLevel) & 0xFF);
					txBuffer[index++] = (Byte)((router.ControlLevel >> 8) & 0xFF);
					txBuffer[index++] = (Byte)((router.ControlLevel >> 16) & 0xFF);
					txBuffer[index++] = (Byte)((router.ControlLevel >> 24) & 0xFF);
					txBuffer[index++] = (Byte)((router.LevelCount) & 0xFF);
					txBuffer[index++] = (Byte)((router.LevelCount >> 8) & 0xFF);
					txBuffer[index++] = (Byte)((router.LevelCount >> 16) & 0xFF);
					txBuffer[index++] = (Byte)((router.LevelCount >> 24) & 0xFF);
					txBuffer[index++] = (Byte)router.Patch.Count;
					foreach (RouterPatch patch in router.Patch.Values)
					{
						txBuffer[index++] = (Byte)(patch.RouterOutput);
						// The -1 and -2 router IDs are mapped to 0xFF and 0xFE so they fit in one
						// byte.
						if (patch.DownstreamRouterID == -1)
							txBuffer[index++] = 0xFF;
						else if (patch.DownstreamRouterID == -2)
							txBuffer[index++] = 0xFE;
						else
							txBuffer[index++] = (Byte)patch.DownstreamRouterID;
						txBuffer[index++] = (Byte)patch.DownstreamRouterInput;
					}
					for (Int32 ri = 0; ri < router.Outputs; ri++)
					{
						// The same Inputs >= 255 test decides the crosspoint width on both sides;
						// deserialize has already read Inputs when it needs it.
						if (router.Inputs >= 0xFF)
						{
							Int32 p = router.Crosspoints[ri];
							txBuffer[index++] = (Byte)(p);
							txBuffer[index++] = (Byte)((p >> 8) & 0xFF);
						}
						else
							txBuffer[index++] = (Byte)(router.Crosspoints[ri]);
					}
				}

				size = Machines.Count;
				for (Int32 i = 0; i < size; i++)
				{
					DrawingDataMachine machine = Machines[i];
					// A null status is written as all flags cleared.
					MachineStatus stat = machine.Status ?? new MachineStatus();
					txBuffer[index++] = (byte)machine.Port;
					this.addInt(txBuffer, ref index, machine.LastPlayItemID);
					txBuffer[index++] = (byte)machine.Time.FPS;
					if (machine.Time == null)
						addLong(0L, txBuffer, ref index);
					else
						addLong(machine.Time.GetFrames(machine.Time.FPS), txBuffer, ref index);

					// Eighteen status booleans are packed into three bytes in the bit order
					// deserialize expects.
					Byte flags = 0;
					if (stat.Cued)
						flags |= 0x01;
					if (stat.Ejecting)
						flags |= 0x02;
					if (stat.FastForwarding)
						flags |= 0x04;
					if (stat.Jog)
						flags |= 0x08;
					if (stat.Local)
						flags |= 0x10;
					if (stat.Playing)
						flags |= 0x20;
					if (stat.Recording)
						flags |= 0x40;
					if (stat.Rewinding)
						flags |= 0x80;
					txBuffer[index++] = flags;
					flags = 0;
					if (stat.ServoLock)
						flags |= 0x01;
					if (stat.ServoRefMissing)
						flags |= 0x02;
					if (stat.Shuttle)
						flags |= 0x04;
					if (stat.Standby)
						flags |= 0x08;
					if (stat.Still)
						flags |= 0x10;
					if (stat.Stopped)
						flags |= 0x20;
					if (stat.TapeDir)
						flags |= 0x40;
					if (stat.TapeOut)
						flags |= 0x80;
					txBuffer[index++] = flags;
					flags = 0;
					if (stat.TsoMode)
						flags |= 0x01;
					if (stat.Var)
						flags |= 0x02;
					txBuffer[index++] = flags;
				}

				size = Outputs.Count;
				foreach(var output in this.Outputs)
				{
					// Nine 16-bit values in the order deserialize reads them, ID through
					// Capabilities.
					this.addShort(txBuffer, ref index, (short)output.ID, (short)output.PortId, (short)output.FrameID, (short)output.RenewalMasterFrameID, (short)output.HActive, (short)output.VActive, (short)output.HTotal, (short)output.VTotal, (short)output.Capabilities);
					OutputFlags flags = OutputFlags.None;
					if (output.Interlaced)
						flags |= OutputFlags.Interlaced;
					if (output.IsFrameLocked)
						flags |= OutputFlags.IsFrameLocked;
					txBuffer[index++] = (Byte)flags;
					this.addFloat(txBuffer, ref index, output.RefreshRate);
					this.addString(txBuffer, ref index, output.Name);
					txBuffer[index++] = (Byte)output.HdcpStatus;
					txBuffer[index++] = (Byte)output.OutputMode;
					txBuffer[index++] = (Byte)output.Rotation;
					txBuffer[index++] = (Byte)output.MST;
					this.addString(txBuffer, ref index, output.AuxSource);
					txBuffer[index++] = (Byte)output.AuxInput;
					txBuffer[index++] = (Byte)output.UnscaledAuxSourceType;
					this.addInt(txBuffer, ref index, output.UnscaledAuxSourceId);
					// ScaledSource and ScaledDest are written back to back as 32 bytes.
					this.addRectangle(txBuffer, ref index, output.ScaledSource, output.ScaledDest);
					// The rectangle count is one byte, followed by 16 bytes per rectangle.
					txBuffer[index++] = (Byte)output.Rectangles.Count;
					this.addRectangle(txBuffer, ref index, output.Rectangles.ToArray());
				}

				// Status byte first, then type, matching deserialize.
				foreach (var type in DiagnosticWarnings.Keys)
				{
					var warning = DiagnosticWarnings[type];
					txBuffer[index++] = (byte)warning;
					txBuffer[index++] = (byte)type;
				}

				// Each configuration output ID is written as one byte.
				foreach (var type in ConfigOutputs)
				{
					txBuffer[index++] = (byte)type;
				}

				// Every input name is written zero-terminated; their count already went out in the
				// header.
				this.addString(txBuffer, ref index, Inputs.ToArray());

				// lastTxPacketSize keeps the uncompressed length of this serialization.
				lastTxPacketSize = index;
				if (compressData)
				{
					return compress(txBuffer, 0, index, out bytesWritten);
				}
				else
				{
					bytesWritten = index;
					return txBuffer;
				}
			}
			catch (Exception ex)
			{
				// Running off the end of txBuffer shows up either as an index exception from a
				// direct write or as an ArgumentException raised from ThrowBytesOverflow when the
				// encoder lacks room. The buffer is then doubled and the whole serialization
				// restarts from index 0, so 20000 becomes 40000, then 80000, until the snapshot
				// fits.
				if (ex is IndexOutOfRangeException ||
					(ex is ArgumentException && ex.TargetSite != null && ex.TargetSite.Name == "ThrowBytesOverflow"))
				{
					txBuffer = new byte[txBuffer.Length * 2];
					return serialize(compressData, out bytesWritten);
				}
				// Any other failure is logged and reported as null with zero bytes written.
				TraceQueue.Warn(this, "Exception getting byte array from drawing data: " + ex.Message);
				bytesWritten = 0;
				return null;
			}
		}

		/// <summary>
		/// Repositions the chosen pixel spaces, their visible key frames and, in FrameGroupsOnly
		/// mode, output rectangles of this snapshot. Pixel spaces are grouped by every frame they
		/// intersect and each group's bounds are clipped to its frame; in FrameGroupsOnly mode
		/// groups are packed left to right along rows keyed by their top Y, rows stacked by the
		/// tallest group above. Sizes are restored from the originals and every affected key frame
		/// moves by the same amount as its pixel space. None, or an empty ID list, changes nothing.
		/// </summary>
		private void consolidatePixelSpaces(IEnumerable<int> pixelSpaceIDs, RepositionMode options)
		{
			if (options == RepositionMode.None || !pixelSpaceIDs.Any())
				return;

			var psGroupsByFrame = new SortedList<int, List<PixelSpace>>();
			var originalGroupBounds = new SortedList<int, RectangleI>();
			var originalBounds = new SortedList<int, RectangleI>();
			var groupWidthOffsetByY = new SortedList<int, int>();
			var groupHeightByY = new SortedList<int, int>();
			var pixelSpacesWithMultiFrameOverlap = new List<DrawingPixelSpace>();
			// Visible key frames of both sets whose pixel space is selected; these are the layers
			// moved along with their pixel spaces.
			var layers = DrawingKeyFrames.Where(kf => kf.Value.IsVisible && pixelSpaceIDs.Contains(kf.Value.PixelSpaceID)).Select(kf => kf.Value).ToList();
			layers.AddRange(PreviewDrawingKeyFrames.Where(kf => kf.Value.IsVisible && pixelSpaceIDs.Contains(kf.Value.PixelSpaceID)).Select(kf => kf.Value));

			// Group the pixel spaces by frame, get the bounds, and then clamp it to the frame.
			foreach (int psId in pixelSpaceIDs)
			{
				// Unknown IDs are ignored. The original rectangle is saved first, since the
				// position may change below and the size is restored from it.
				if (this.PixelSpaces.TryGetValue(psId, out DrawingPixelSpace pixelSpace))
				{
					originalBounds.Add(pixelSpace.Id, pixelSpace.Rect);

					// A preview pixel space takes the rectangle of its program counterpart, so it
					// is grouped and moved from where program sits.
					if (pixelSpace.IsPreview)
					{
						// use PGM source even if it isn't in collection since we don't want to move that.
						DrawingPixelSpace psPgm = this.GetProgramPixelSpace(pixelSpace.Id);
						if (psPgm != null)
						{
							pixelSpace.Rect = psPgm.Rect;
						}
					}

					// A pixel space joins the group of every frame it intersects; one touching no
					// frame or several frames is also recorded as overlapping.
					var frames = Frames.Values.Where(f => pixelSpace.Rect.IntersectsWith(f.FrameAOR)).ToList();
					if (frames.Count != 1)
						pixelSpacesWithMultiFrameOverlap.Add(pixelSpace);

					foreach (var frame in frames)
					{
						if (!psGroupsByFrame.ContainsKey(frame.FrameID))
							psGroupsByFrame.Add(frame.FrameID, new List<PixelSpace>());

						psGroupsByFrame[frame.FrameID].Add(pixelSpace);
					}
				}
			}

			// take pixelspaces grouped by frame, get bounds, and then clamp it to the frame manually.
			var numberOfFrameGroups = psGroupsByFrame.Count;

			for (int i = 0; i < numberOfFrameGroups; i++)
			{
				int groupKey = psGroupsByFrame.Keys[i];
				// Group bounds are the union of its pixel space rectangles, clipped to the frame's
				// AOR.
				RectangleI groupBounds = psGroupsByFrame[groupKey].Select(ps => ps.Rect).GetBounds();

				if (Frames.TryGetValue(groupKey, out DrawingFrame frame))
					groupBounds = RectangleI.Intersect(groupBounds, frame.FrameAOR);

				originalGroupBounds.Add(groupKey, groupBounds);

				// Groups are laid out in rows keyed by their top Y: each row gets a running width
				// offset starting at 0 and the height of its tallest group.
				if (!groupWidthOffsetByY.ContainsKey(groupBounds.Y))
				{
					groupWidthOffsetByY.Add(groupBounds.Y, 0);
				}

				if (!groupHeightByY.ContainsKey(groupBounds.Y))
				{
					groupHeightByY.Add(groupBounds.Y, 0);
				}

				groupHeightByY[groupBounds.Y] = Math.Max(groupHeightByY[groupBounds.Y], groupBounds.Height);
			}

			for (int groupIndex = 0; groupIndex < numberOfFrameGroups; groupIndex++)
			{
				int groupKey = originalGroupBounds.Keys[groupIndex];
				RectangleI groupRect = originalGroupBounds[groupKey];
				var pixelSpaces = psGroupsByFrame[groupKey];
				int psCount = pixelSpaces.Count;
				for (int psIndex = 0; psIndex < psCount; psIndex++)
				{
					PixelSpace pixelSpace = pixelSpaces[psIndex];

					// In AllPixelSpaces mode, when a group holds more than one pixel space and its
					// last one starts at the group's top-left corner, the row's width offset is
					// advanced by the group width before that pixel space is handled.
					if (options == RepositionMode.AllPixelSpaces && psCount > 1 && psIndex == psCount - 1 && pixelSpace.Rect.Location == groupRect.Location)
						groupWidthOffsetByY[groupRect.Y] += groupRect.Width;

					// In FrameGroupsOnly mode a pixel space moves only if no overlapping pixel
					// space intersects its group: the group's top-left goes to the row's width
					// offset horizontally and to the summed heights of all rows above vertically.
					// With groups at X 100 and 2000 on row Y 0 and widths 800 and 500, a pixel
					// space at X 100 lands at 0 and one at X 2000 lands at 800.
					if (options == RepositionMode.FrameGroupsOnly && !pixelSpacesWithMultiFrameOverlap.Any(p => groupRect.IntersectsWith(p.Rect)))
					{
						pixelSpace.Rect.X -= groupRect.X;
						pixelSpace.Rect.X += groupWidthOffsetByY[groupRect.Y];
						pixelSpace.Rect.Y -= groupRect.Y;

						var offset = 0;
						foreach (var key in from k in groupHeightByY.Keys where k < groupRect.Y select k)
						{
							offset += groupHeightByY[key];
						}

						pixelSpace.Rect.Y += offset;
					}

					// Only the position changes; width and height are put back from the saved
					// original, which also undoes any size taken from a program counterpart.
					RectangleI originalPS = originalBounds[pixelSpace.Id];
					pixelSpace.Rect.Width = originalPS.Width;
					pixelSpace.Rect.Height = originalPS.Height;

					// u, v offset for all key frames is derived from the distance between the new pixel space location & original pixel space.
					var offsetPoint = new PointI((originalPS.X - pixelSpace.Rect.X) * -1, (originalPS.Y - pixelSpace.Rect.Y) * -1);
					// Each affected key frame's LayerRect is shifted by the new position minus the
					// original, and its absolute clone offsets get only the horizontal part; a
					// pixel space moved from X 2000 to 800 shifts its layers by -1200.
					foreach (DrawingKeyFrame kf in layers.Where(kf => kf.PixelSpaceID == pixelSpace.Id))
					{
						kf.LayerRect.Offset(offsetPoint);
						for (Int32 i = 0; i < kf.AbsoluteCloneOffsets.Length; i++)
						{
							kf.AbsoluteCloneOffsets[i] += offsetPoint.X;
						}
					}
				}

				// Outputs whose renewal master frame is this group's frame get their rectangles
				// moved by the same row and column rule as the pixel spaces.
				if (options == RepositionMode.FrameGroupsOnly)
				{
					int outputCount = Outputs.Count;
					for (int outputIndex = 0; outputIndex < outputCount; outputIndex++)
					{
						var output = Outputs[outputIndex];
						if (!(output.RenewalMasterFrameID == groupKey))
							continue;

						for (int rectangleIndex = 0; rectangleIndex < output.Rectangles.Count; rectangleIndex++)
						{
							var outputRect = output.Rectangles[rectangleIndex];
							outputRect.X -= groupRect.X;
							outputRect.X += groupWidthOffsetByY[groupRect.Y];
							outputRect.Y -= groupRect.Y;

							var offset = 0;
							foreach (var key in from k in groupHeightByY.Keys where k < groupRect.Y select k)
							{
								offset += groupHeightByY[key];
							}

							outputRect.Y += offset;
							output.Rectangles[rectangleIndex] = outputRect;
						}
					}
				}

				// After the group is handled its row's width offset advances by the group width,
				// so the next group on that row starts to its right.
				if (groupKey > -1)
					groupWidthOffsetByY[groupRect.Y] += groupRect.Width;
			}
		}

		/// <summary>
		/// Writes the uncompressed length as four little-endian bytes, then the GZip stream, into
		/// the reused compressionBuffer. bytesWritten is the stream position afterwards; the
		/// returned array can be longer when an earlier call wrote more, so callers must go by
		/// bytesWritten.
		/// </summary>
		protected Byte[] compress(Byte[] source, Int32 offset, Int32 count, out Int32 bytesWritten)
		{
			try
			{
				// A closed stream cannot be rewound, so it is replaced; otherwise writing restarts
				// at position 0 over the old content.
				if (compressionBuffer == null || !compressionBuffer.CanWrite)
					compressionBuffer = new MemoryStream();
				else
					compressionBuffer.Seek(0, SeekOrigin.Begin);

				var bytes = new Byte[] { (Byte)(count), (Byte)(count >> 8), (Byte)(count >> 16), (Byte)(count >> 24) };
				compressionBuffer.Write(bytes, 0, bytes.Length);

				// leaveOpen is true so disposing the GZip stream, which writes its final block,
				// does not close compressionBuffer; the position is read only after that dispose.
				using (var compressionStream = new System.IO.Compression.GZipStream(compressionBuffer, System.IO.Compression.CompressionMode.Compress, true))
				{
					compressionStream.Write(source, offset, count);
					compressionStream.Flush();
				}

				bytesWritten = (Int32)compressionBuffer.Position;
				return compressionBuffer.ToArray();
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception compressing drawing data: " + ex.Message);
				bytesWritten = 0;
				return null;
			}
		}

		/// <summary>
		/// Reverses compress: reads the 4-byte length prefix, then inflates exactly that many
		/// bytes. A negative length, a stream that ends early or any exception yields null.
		/// </summary>
		protected Byte[] decompress(Byte[] source, Int32 offset, Int32 count)
		{
			try
			{
				Int32 sz = 0;
				sz |= source[offset + 0];
				sz |= source[offset + 1] << 8;
				sz |= source[offset + 2] << 16;
				sz |= source[offset + 3] << 24;

				if (sz < 0)
					return null;

				using (MemoryStream cmpStream = new MemoryStream(source, offset + 4, count - 4, false))
				using (System.IO.Compression.GZipStream decompressionStream = new System.IO.Compression.GZipStream(cmpStream, System.IO.Compression.CompressionMode.Decompress))
				using (MemoryStream destStream = new MemoryStream())
				{
					Byte[] chunk = new Byte[4096];
					Int32 remaining = sz;
					Int32 read;
					// Reads in chunks of at most 4096 bytes, never asking for more than is still
					// expected, so data after the declared length is ignored.
					while (remaining > 0 && (read = decompressionStream.Read(chunk, 0, Math.Min(chunk.Length, remaining))) > 0)
					{
						destStream.Write(chunk, 0, read);
						remaining -= read;
					}

					if (remaining > 0)
						return null;

					return destStream.ToArray();
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine("Exception decompressing drawing data: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Runs the repositioning on a new instance built with the copy constructor and returns it.
		/// </summary>
		public static DrawingData ConsolidatePixelSpaces(DrawingData source, IEnumerable<int> pixelSpaceIDs, RepositionMode options)
		{
			DrawingData result = new DrawingData(source);
			result.consolidatePixelSpaces(pixelSpaceIDs, options);
			return result;
		}

		/// <summary>
		/// Strips the directory part; null or empty gives an empty string.
		/// </summary>
		protected String getShortFileName(String FileName)
		{
			try
			{
				if (String.IsNullOrEmpty(FileName))
					return String.Empty;
				return Path.GetFileName(FileName);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception getting filename for drawingData: " + ex.Message);
				return String.Empty;
			}
		}
		/// <summary>
		/// Combines folder and name only when both are present and the name has no invalid
		/// file-name characters, which include directory separators; otherwise empty.
		/// </summary>
		protected String getFullStillName(String FileName, String ImageFolder)
		{
			try
			{
				if (String.IsNullOrEmpty(FileName) || String.IsNullOrEmpty(ImageFolder) || ImageFolder.Length == 0)
					return String.Empty;
				if (!isValidFileName(FileName))
					return String.Empty;
				return Path.Combine(ImageFolder, FileName);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception getting filename from drawingData: " + ex.Message);
				return String.Empty;
			}
		}

		/// <summary>
		/// Rejects null, empty and any name containing a character from
		/// Path.GetInvalidFileNameChars.
		/// </summary>
		protected bool isValidFileName(String fileName)
		{
			if (String.IsNullOrEmpty(fileName))
				return false;

			foreach (char c in Path.GetInvalidFileNameChars())
				if (fileName.IndexOf(c) >= 0)
					return false;

			return true;
		}

		/// <summary>
		/// Writes each value as two bytes, low byte first.
		/// </summary>
		protected void addShort(Byte[] destination, ref Int32 index, params Int16[] values)
		{
			Int32 vct = values.Length;
			for (Int32 i = 0; i < vct; i++)
			{
				destination[index++] = ((Byte)(values[i] & 0xFF));
				destination[index++] = ((Byte)((values[i] >> 8) & 0xFF));
			}
		}
		/// <summary>
		/// Little-endian 16-bit read; the Int16 cast keeps the sign, so 0x2C 0x01 gives 300 and
		/// 0xFF 0xFF gives -1.
		/// </summary>
		protected Int16 getShort(Byte[] Source, ref Int32 Index)
		{
			Byte low = Source[Index++];
			return (Int16)((Source[Index++] << 8) | low);
		}

		/// <summary>
		/// Each float is written as the four bytes BitConverter produces, in the machine's byte
		/// order.
		/// </summary>
		protected void addFloat(Byte[] destination, ref Int32 index, params Single[] values)
		{
			Int32 ct = values.Length;
			for (Int32 i = 0; i < ct; i++)
			{
				Byte[] val = BitConverter.GetBytes(values[i]);
				int valCt = val.Length;
				for (int j = 0; j < valCt; j++)
					destination[index++] = val[j];
			}
		}

		/// <summary>
		/// Reads four bytes with BitConverter; the index advances by the size of a Single.
		/// </summary>
		protected Single getFloat(Byte[] Source, ref Int32 Index)
		{
			Single val = BitConverter.ToSingle(Source, Index);
			Index += BitConverter.GetBytes(val).Length;
			return val;
		}

		/// <summary>
		/// Each rectangle is 16 bytes: X, Y, Width and Height as 32-bit ints. A null or empty array
		/// writes nothing.
		/// </summary>
		protected void addRectangle(Byte[] destination, ref Int32 index, params RectangleI[] rects)
		{
			if (rects == null || rects.Length == 0)
				return;

			foreach (var r in rects)
				this.addInt(destination, ref index, r.X, r.Y, r.Width, r.Height);
		}

		/// <summary>
		/// Reads X, Y, Width and Height in initializer order, mirroring addRectangle.
		/// </summary>
		protected RectangleI getRectangle(Byte[] Source, ref Int32 index)
		{
			return new RectangleI()
			{
				X = getInt(Source, ref index),
				Y = getInt(Source, ref index),
				Width = getInt(Source, ref index),
				Height = getInt(Source, ref index)
			};
		}

		/// <summary>
		/// Four bytes per value, low byte first; null or empty writes nothing.
		/// </summary>
		protected void addInt(Byte[] destination, ref Int32 index, params Int32[] values)
		{
			if (values == null || values.Length == 0)
				return;

			Int32 vct = values.Length;
			for (Int32 i = 0; i < vct; i++)
			{
				destination[index++] = ((Byte)(values[i] & 0xFF));
				destination[index++] = ((Byte)((values[i] >> 8) & 0xFF));
				destination[index++] = ((Byte)((values[i] >> 16) & 0xFF));
				destination[index++] = ((Byte)((values[i] >> 24) & 0xFF));
			}
		}

		/// <summary>
		/// Assembles four bytes low first: 0x2C 0x01 0x00 0x00 gives 300, and a top byte of 0x80 or
		/// more gives a negative value.
		/// </summary>
		protected Int32 getInt(Byte[] Source, ref Int32 Index)
		{
			Int32 val = 0;
			for (Int32 i = 0; i < 4; i++)
				val |= (Source[Index++] << (i * 8));
			return val;
		}

		/// <summary>
		/// Eight bytes, low byte first; the shifts act on a 64-bit value so the upper four bytes
		/// are real.
		/// </summary>
		protected void addLong(Int64 Value, Byte[] destination, ref Int32 index)
		{
			destination[index++] = ((Byte)(Value & 0xFF));
			destination[index++] = ((Byte)((Value >> 8) & 0xFF));
			destination[index++] = ((Byte)((Value >> 16) & 0xFF));
			destination[index++] = ((Byte)((Value >> 24) & 0xFF));
			destination[index++] = ((Byte)((Value >> 32) & 0xFF));
			destination[index++] = ((Byte)((Value >> 40) & 0xFF));
			destination[index++] = ((Byte)((Value >> 48) & 0xFF));
			destination[index++] = ((Byte)((Value >> 56) & 0xFF));
		}

		/// <summary>
		/// Each byte is widened to Int64 before shifting, because shifting an int by 32 or more
		/// wraps the shift count in C#.
		/// </summary>
		protected Int64 getLong(Byte[] Source, ref Int32 Index)
		{
			Int64 val = 0;
			for (Int32 i = 0; i < 8; i++)
				val |= ((Int64)Source[Index++] << (i * 8));
			return val;
		}

		/// <summary>
		/// Each value becomes its ASCII bytes and a terminating zero; a null or empty value is the
		/// zero byte alone, which getString reads back as an empty string.
		/// </summary>
		protected void addString(Byte[] destination, ref Int32 index, params String[] values)
		{
			Int32 vct = values.Length;
			for (Int32 i = 0; i < vct; i++)
			{
				if (!string.IsNullOrEmpty(values[i]))
				{
					index += encoding.GetBytes(values[i], 0, values[i].Length, destination, index);
				}

				destination[index++] = 0;
			}
		}

		/// <summary>
		/// Reads bytes up to the next zero and consumes that zero. A missing terminator runs past
		/// the end of the array and throws IndexOutOfRangeException, which FromByteArray handles as
		/// malformed data.
		/// </summary>
		protected String getString(Byte[] Source, ref Int32 Index)
		{
			if (Source[Index] == 0)
			{
				Index++;
				return String.Empty;
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder(25);
			while (true)
			{
				if (Source[Index] != 0)
				{
					// Each byte becomes one char, matching the one-byte ASCII encoding used on the
					// writing side.
					sb.Append((char)Source[Index++]);
				}
				else
				{
					Index++;
					break;
				}

			}
			return sb.ToString();
		}
		#endregion
	}

}
