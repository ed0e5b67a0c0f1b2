/*
 * Holds a script as a grid of elements over cues and layers, plus per-cue data, and provides the
 * editing and playback logic for it. Elements sit in a SortedList keyed by GetSortKey, so any
 * change to an element's StartCue or StartLayer has to go through MoveElement or be followed by
 * ReIndexElements to keep keys in step. The BusinessLogicCan* checks, AddElement, InsertCue,
 * DeleteCue and the type conversions keep elements from overlapping and shift cue data along with
 * elements. Run fires a cue's function keys and play items, arms its trigger countdown with the
 * script manager, mixes off layers the cue leaves empty, and starts elements on a background task.
 * A second stage then starts the following element once its layer has cleared. BuildSlaveLayers
 * assigns extra layers to elements whose keyframes reach other frame groups, and Run leaves those
 * slave layers to their element.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Concurrency.Threading;

using Calrevel.Common;
using Calrevel.Net;
using DrawingData = Calrevel.Net.DrawingData;
using Calrevel.SystemManager;
using Calrevel.FunctionKeys;
using Calrevel.Drawing;

namespace Calrevel.Elements
{
	/// <summary>
	/// Implements IIdentifiable&lt;int&gt; through Id and ICloneable through Clone, which copies
	/// cue data and clones elements via CopyFrom.
	/// </summary>
	[Serializable]
	public class ScriptFile : IIdentifiable<int>, ICloneable<ScriptFile>
	{
		#region Private Properties

		/// <summary>
		/// Used by GetLayersAffectedByThisScript and BuildSlaveLayers; disabled elements stay in
		/// Elements and keep their keys.
		/// </summary>
		private IEnumerable<ElementBase> EnabledElements => Elements.Values.Where(e => !e.Disabled);

		private CueTrigger lastTriggerType = CueTrigger.None;
		/// <summary>
		/// Guards stageTwoLayerElements, which Run fills on the calling thread and
		/// processStageTwoLayerElements drains on a pool thread.
		/// </summary>
		private object stageTwoSyncRoot = new object();
		/// <summary>
		/// Pairs of a layer and the element due next on it, queued when a layer is at the last cue
		/// of its current element.
		/// </summary>
		private List<StageTwoElement> stageTwoLayerElements = new List<StageTwoElement>();

		#endregion // Private Properties

		#region Public Properties

		/// <summary>
		/// -1 until assigned; processStageTwoLayerElements compares each layer's LastScript with
		/// this value.
		/// </summary>
		public int Id { get; set; } = -1;

		/// <summary>
		/// Run sets this to the cue after the one just run, so ClockUpdate reads NextCueToRun - 1
		/// to find the cue whose Time trigger it follows.
		/// </summary>
		public int NextCueToRun = 0;

		public int Revision = 0;

		/// <summary>
		/// Keyed by GetSortKey, with the cue in the high 32 bits and the layer in the low bits, so
		/// Values come out in cue order and then layer order. GetElementAt, DeleteElementAt and
		/// MoveElements(int[]) address elements by position in that order.
		/// </summary>
		public SortedList<ulong, ElementBase> Elements = new SortedList<ulong, ElementBase>();
		/// <summary>
		/// One CueData per cue id; the code treats CueDatas[cue] as null when a cue has no entry.
		/// </summary>
		public SortedCollection<CueData> CueDatas = new SortedCollection<CueData>();

		/// <summary>
		/// A layer and the element to start on it once that layer is hidden, idle and not mixing.
		/// </summary>
		[Serializable]
		protected class StageTwoElement
		{
			public LayerBase Layer;
			public ElementBase Element;
			/// <summary>
			/// -1 when no layer is set.
			/// </summary>
			public int LayerID { get => Layer?.LayerID ?? -1; }

			public StageTwoElement() { }
			public StageTwoElement(LayerBase layer, ElementBase element)
			{
				Layer = layer;
				Element = element;
			}
		}
			
		public ScriptFile()
		{
		}

		public ScriptFile(ScriptFile copyFrom)
		{
			CopyFrom(copyFrom);
		}

		/// <summary>
		/// One more than LastCue, so a script whose furthest element ends at 7 reports 8 cues.
		/// </summary>
		public virtual int CueCount
		{
			get
			{
				return LastCue() + 1;
			}
		}

		public virtual int ElementCount
		{
			get
			{
				return Elements.Count;
			}
		}

		/// <summary>
		/// When true, Run also mixes off or clears every layer with no element at the cue, except
		/// layers listed in sys.AlwaysRelativeLayers.
		/// </summary>
		public bool IsAbsolute { get; set; }

		/// <summary>
		/// Frames until the current cue's trigger fires. Run sets it per trigger type, with -1 for
		/// a Time trigger whose machine time is not yet known, and ClockUpdate refreshes it for
		/// Time triggers.
		/// </summary>
		private long frameCountDown = 0;
		/// <summary>
		/// Selects the machine clock that Time triggers follow; ClockUpdate ignores updates from
		/// any other source.
		/// </summary>
		protected int clockSourceID = -1;
		public int ClockSourceID
		{
			get
			{
				return clockSourceID;
			}
			set
			{
				clockSourceID = value;
			}
		}

		public long FrameCountDown
		{
			get
			{
				return frameCountDown;
			}
			set
			{
				frameCountDown = value;
			}
		}

		/// <summary>
		/// Taken by the intersection queries and DeleteElementAt; the other members do not take it.
		/// The nested calls that take it again work because a C# lock is reentrant on the same
		/// thread.
		/// </summary>
		protected object _lock = new object();

		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// Includes elements that touch the range at either end, because the end test uses StartCue
		/// + NumCues, one past the last cue an element covers. For an element at cue 3 with NumCues
		/// 2, startCue 5 still includes it and startCue 6 does not.
		/// </summary>
		public virtual List<ElementBase> GetElementsIntersectingCues(int startCue, int stopCue)
		{
			lock (_lock)
			{
				List<ElementBase> elements = new List<ElementBase>();

				foreach (ElementBase e in Elements.Values)
				{
					if (e.StartCue + e.NumCues < startCue) continue;
					if (e.StartCue > stopCue) continue;

					elements.Add(e);
				}

				return elements;
			}
		}

		/// <summary>
		/// Probes every cell of the block with GetElement, which only finds elements starting
		/// exactly at that cue and layer, so an element that starts before the block and runs into
		/// it is not seen here.
		/// </summary>
		public virtual bool IsEmpty(int startCue, int numCues, int startLayer, int numLayers)
		{
			for (int c = 0; c < numCues; c++)
			{
				for (int l = 0; l < numLayers; l++)
				{
					ElementBase element = GetElement(startCue + c, startLayer + l);
					if (element != null)
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// An element covers cues StartCue through StartCue + NumCues - 1. At cue 5, an element
		/// starting at 3 with NumCues 2 is left out and one with NumCues 3 is included.
		/// </summary>
		public virtual List<ElementBase> GetElementsIntersectingCue(int cue)
		{
			lock (_lock)
			{
				List<ElementBase> elements = new List<ElementBase>();

				foreach (ElementBase e in Elements.Values)
				{
					if (cue >= e.StartCue && cue < e.StartCue + e.NumCues)
					{
						elements.Add(e);
					}
				}

				return elements;
			}
		}
		/// <summary>
		/// Returns the first element in key order whose cue span covers cue and whose layer span
		/// covers layer, or null when there is none.
		/// </summary>
		public virtual ElementBase GetElementIntersecting(int cue, int layer)
		{
			lock (_lock)
			{
				List<ElementBase> cueElements = GetElementsIntersectingCue(cue);

				foreach (ElementBase e in cueElements)
				{
					if (layer >= e.StartLayer && layer < e.StartLayer + e.NumLayers)
					{
						return e;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// X is read as the cue and Y as the layer.
		/// </summary>
		public virtual ElementBase GetElementIntersecting(PointI pt)
		{
			lock (_lock)
			{
				return GetElementIntersecting(pt.X, pt.Y);
			}
		}

		#region Element Methods

		// Element can be found by cue and layer using binary search
		public static ulong GetSortKey(int layer, int cue)
		{
			// Example: layer 3 at cue 2 gives (2 << 32) | 3 = 8589934595, so keys sort by cue
			// first and by layer second.
			ulong key = (ulong)layer; // layer in lower 32 bits (since we've limited the size to 100 layers)
			key |= ((ulong)cue) << 32; // cue in upper 32 bits
			return key;
		}

		/// <summary>
		/// index is a position in key order; values at or beyond Count are logged and nothing is
		/// removed.
		/// </summary>
		public virtual void DeleteElementAt(int index)
		{
			lock (_lock)
			{
				if (index < Elements.Count)
				{
					Elements.RemoveAt(index);
				}
				else
				{
					TraceQueue.Error(this, "Trying to Delete an invalid index");
				}
			}
		}

		/// <summary>
		/// Uses the same positional indexing as DeleteElementAt. An out-of-range index is logged
		/// and returns null.
		/// </summary>
		public virtual ElementBase GetElementAt(int index)
		{
			if (index < Elements.Count)
			{
				return Elements.Values[index];
			}
			else
			{
				TraceQueue.Error(this, "Trying to Retrieve an invalid index");
				return null;
			}
		}

		/// <summary>
		/// Only finds an element that starts at that cell. newDuration is truncated to ushort, and
		/// the key stays valid because duration is not part of it.
		/// </summary>
		public virtual void SetElementDuration(ushort startCue, ushort startLayer, int newDuration)
		{
			ElementBase element = GetElement(startCue, startLayer);
			if (element == null) return;
			element.NumCues = (ushort)newDuration;
		}

		public virtual List<ElementBase> GetElementsInside(int startCue, int startLayer, int numCues, int numLayers)
		{
			// Querying cues startCue + 1 to startCue + numCues - 1 under the touching rule of
			// GetElementsIntersectingCues yields exactly the elements covering some cue from
			// startCue to startCue + numCues - 1. Example: for startCue 4 and numCues 2, an
			// element at cue 2 with NumCues 2 (covering 2 and 3) is left out, while one with
			// NumCues 3 is kept.
			List<ElementBase> elembase = GetElementsIntersectingCues(startCue + 1, startCue + numCues - 1);

			List<ElementBase> elements = new List<ElementBase>();
			foreach (ElementBase e in elembase)
			{
				// Keeps the elements that share at least one layer with startLayer through
				// startLayer + numLayers - 1, adding each element once.
				for (int l = 0; l < numLayers; l++)
				{
					for (int j = 0; j < e.NumLayers; j++)
					{
						if (e.StartLayer + j == startLayer + l)
						{
							if (!elements.Contains(e))
							{
								elements.Add(e);
								break;
							}
						}
					}
				}
			}

			return elements;
		}

		/// <summary>
		/// Unlike the reset in BuildSlaveLayers, this skips elements whose Slaves list is null or
		/// already empty.
		/// </summary>
		public virtual void ClearSlaveLayers()
		{
			foreach(ElementBase element in Elements.Values)
				if (element.Slaves != null && element.Slaves.Count > 0)
					element.Slaves.Clear();
		}

		/// Added for UI to determine which layers will be affected by this script so that mix off can be
		/// be applied to all layers when a script is run
		public List<int> GetLayersAffectedByThisScript()
		{
			// Collects every layer from StartLayer to StartLayer + NumLayers - 1 of each enabled
			// element, plus the ids of its slave layers, each once and in the order met. Run and
			// BuildSlaveLayers both start from this list.
			List<int> layersAffected = new List<int>();

			foreach (ElementBase element in EnabledElements)
			{
				for (int i = 0; i < element.NumLayers; i++)
				{
					int layerID = element.StartLayer + i;

					if (!layersAffected.Contains(layerID))
						layersAffected.Add(layerID);
				}

				if (element.Slaves != null)
				{
					foreach (SlaveLayerConfig slave in element.Slaves)
					{
						if (!layersAffected.Contains(slave.Id))
							layersAffected.Add(slave.Id);
					}
				}
			}

			return layersAffected;
		}

		/// V.I. Head layers are enabled in blocks of 2, 4, 8, or 16
		/// If we are including an iris keyframe, it must have a matching protecting zone (slave layers).
		/// Verify that the block of layers included in the configured protecting zone (currently up to 8 layers)
		/// can include ALL layers the iris effect will travel though, otherwise, we must extend the effect.
		/// If we can only fit an iris into the configured protecting zone, then show an error accordingly.
		/// When ok, append the slave layer numbers to the element (real-time only, do not save unless forced)
		public virtual bool BuildSlaveLayers(SystemMgr sys, List<string> errorMessages)
		{
			// Returns false without touching any element when no system is given.
			if (sys == null) return false;

			//big reset
			foreach(ElementBase element in Elements.Values)
			{
				// Clearing every element first means slaves from an earlier build never carry into
				// this one.
				if (element.Slaves != null) element.Slaves.Clear();
			}

			// get the layers that we expect to be invoked
			List<int> layersAffected = GetLayersAffectedByThisScript();

			//get frame configs
			SortedCollection<FrameConfig> frameConfigs = sys.FrameConfigs;
			
			//use this layerbase for the job of figuring out AOR-based pixel space etc
			LayerBase layerThinger = new LayerBase(-1);

			//is everything ok - this is our 'pass flag'
			bool allOk = true;

			// Each element is checked on its own, but layersAffected is shared across elements, so
			// a layer claimed for one element is skipped when matching the next one.
			foreach (ElementBase element in EnabledElements)
			{
				// Captured before the loop below may move the element, so the layer search and the
				// error message use the original start layer.
				int myLayerID = element.StartLayer;

				//Filter out elements which don't support Iris
				if (element.Type != ElementType.Source
					&& element.Type != ElementType.MixEffect
					&& element.Type != ElementType.Still
					)
				{
					continue;
				}

				// Elements with no pixel space, or whose first content does not resolve to video
				// content, are skipped and cannot fail the check.
				PixelSpace ps = sys.GetPixelSpace(element.PixelSpaceID);
				IVideoContent content = sys.GetVideoContent(element.Contents?.Values.FirstOrDefault());
				if (ps == null || content == null)
				{
					continue;
				}

				// The scratch layer is reconfigured for each element: first the pixel space, then
				// the input config when the content is a Source that has one, then each keyframe
				// in turn. GetAbsoluteRectangle therefore reflects one keyframe at a time.
				layerThinger.ApplyPixelSpace(ps);
				int inputConfigID = (content as Source)?.InputConfigID ?? -1;
				InputConfig ic = sys.GetInputConfig(inputConfigID);
				if (ic != null)
					layerThinger.ApplyInputConfig(ic);

				SizeI? layerMaxSize = GetLayerMaximumSize(myLayerID, sys);

				// Keyed by RenewMasterFrameID, so frame configs that share a master frame need one
				// layer between them, and the first such config found is the one kept for
				// messages.
				SortedList<int, FrameConfig> slavingRequired = new SortedList<int, FrameConfig>();

				foreach (KeyFrame kf in element.KeyFrames.Values)
				{
					layerThinger.ApplyKeyFrame(kf);

					RectangleI filmRect = layerThinger.GetAbsoluteRectangle();

					// Inflating by -10 pulls the rectangle inward, so a keyframe that reaches a
					// frame area only by its outer few pixels does not add that frame group.
					filmRect.Inflate(-10, -10);

					//pull out the frame config that corresponds to this AOR
					foreach (FrameConfig fc in frameConfigs)
						if (RectUtils.RectanglesTouch(filmRect, fc.FrameAOR))
							if (!slavingRequired.ContainsKey(fc.RenewMasterFrameID))
								slavingRequired.Add(fc.RenewMasterFrameID, fc);
				}

				bool usedThisLayer = false;
				// Master ids are tried in ascending order. The first one matched becomes the
				// element's own layer, and StartLayer moves there when it differs; each later
				// match is added as a slave layer. Matched ids leave slavingRequired, so only
				// unmatched ones are left for the error check.
				foreach (var item in slavingRequired.ToList()) // .ToList() - iterate over a copy so we can work with the original
				{
					//find a way to match the frame config with a layer
					int? fcID = item.Key;
					// Searches layers upward from the element's original start layer, skipping
					// layers already in layersAffected except that start layer itself.
					int? targetLayer = FindBestMatchingLayerForFrameConfig(sys, fcID.Value, layerMaxSize, layersAffected, myLayerID);
					if (targetLayer.HasValue)
					{
						// Recording the layer stops later searches, for this element and for the
						// ones after it, from choosing it again.
						layersAffected.Add(targetLayer.Value);

						slavingRequired.Remove(fcID.Value);

						if (usedThisLayer)
						{
							element.Slaves.Add(new SlaveLayerConfig(targetLayer.Value));
						}
						else
						{
							// When the element moves away, its original start layer is removed
							// from layersAffected so that later elements can claim it.
							if (targetLayer.Value != myLayerID)
							{
								layersAffected.Remove(myLayerID);
								element.StartLayer = (ushort)targetLayer.Value;
							}
							usedThisLayer = true;
						}
					}
				}

				//if still not used, error?
				if (slavingRequired.Count > 0)
				{
					// The layer is shown one-based in the message.
					string mess =  $"Layer {myLayerID + 1}: No slaves for frame group(s): ";
					foreach (var fc in slavingRequired.Values)
					{
						mess += $"\r\n  - {fc.RenewMasterFrameID} ({fc.FrameAOR})";
						TraceQueue.Warn(this, mess);
						errorMessages?.Add(mess);
					}

					//failed somewhere
					allOk = false;
				}
			}

			// True only when every element that was checked found a layer for each frame group it
			// touches.
			return allOk;
		}


		public virtual List<ElementBase> GetElementsInside(RectangleI cueRect)
		{
			return GetElementsInside(cueRect.Left, cueRect.Top, cueRect.Width, cueRect.Height);
		}

		/// <summary>
		/// Checks the destination block, the same size as the element, with GetElementsInside. The
		/// move passes when that block is empty or holds only the element itself, which allows
		/// moves that overlap the element's current place. Example: moving an element at layer 6
		/// with NumLayers 2 by one layer fails when systemLayerCount is 8, since 7 + 2 &gt; 8.
		/// </summary>
		public virtual bool BusinessLogicCanMove(int cueOffset, int layerOffset, int systemLayerCount, ElementBase element)
		{
			int newLayer = element.StartLayer + layerOffset;
			int newCue = element.StartCue + cueOffset;

			if (newLayer + element.NumLayers > systemLayerCount)
				return false; // layer overflow

			if (newCue < 0)
				return false; // cue overflow

			List<ElementBase> interferingElements = GetElementsInside(element.StartCue + cueOffset, element.StartLayer + layerOffset, element.NumCues, element.NumLayers);

			if(interferingElements.Count > 0)
			{
				if (interferingElements.Count > 1)
					return false; // more than 1 element is interfering

				if(interferingElements[0] != element)
					return false; // the interfering element is not itself
			}

			return true;
		}

		/// <summary>
		/// A numCues below 2 is refused, so every element spans at least two cues. Shrinking in
		/// both dimensions returns true before the overflow and collision checks, because the
		/// smaller block lies inside the current one. Growing, or shrinking in only one dimension,
		/// checks the new block from the element's start cell.
		/// </summary>
		public virtual bool BusinessLogicCanSize(ElementBase element, int numCues, int numLayers, int systemLayerCount)
		{
			if (element == null)
				return false;

			if (numCues < 2)
				return false; // num cues too small

			if (numLayers < 1)
				return false; // num layers too small

			if (numCues < element.NumCues && numLayers < element.NumLayers)
				return true; // element is shrinking, no need to test other conditions

			if (element.StartLayer + numLayers > systemLayerCount)
				return false; // layer overflow

			List<ElementBase> elements = GetElementsInside(element.StartCue, element.StartLayer, numCues, numLayers);

			if (elements.Count > 0)
			{
				if (elements.Count == 1 && elements[0] == element)
					return true; // the potential problem element is just itself

				return false; // there is an element there
			}

			return true; // otherwise, can size!
		}

		/// <summary>
		/// No element may start in any cell of the target block, and that includes the element
		/// itself, which is not exempted here as it is in BusinessLogicCanMove.
		/// </summary>
		public virtual bool BusinessLogicCanDrop(ushort startCue, ushort startLayer, ElementBase element, int systemLayerCount)
		{
			if (element == null)
				return false; // should not happen

			if (startLayer + element.NumLayers > systemLayerCount)
				return false; // layer overflow

			return IsEmpty(startCue, element.NumCues, startLayer, element.NumLayers);
		}

		/// <summary>
		/// Applies the same offsets to every element and fails at the first one that cannot drop.
		/// Elements in the collection are tested against the script, not against each other's new
		/// positions.
		/// </summary>
		public virtual bool BusinessLogicCanDrop(ElementBaseCollection elements, int cueOffset, int layerOffset, int systemLayerCount)
		{
			foreach (ElementBase element in elements)
			{
				if (!BusinessLogicCanDrop((ushort)(element.StartCue + (ushort)cueOffset), (ushort)(element.StartLayer + (ushort)layerOffset), element, systemLayerCount))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Uses the system's drawing data. Returns the element unchanged in layer mode, and null
		/// when no free mix effect exists.
		/// </summary>
		public virtual ElementBase BusinessLogicConvertToElementMixEffectIfNeeded(SystemMgr sys, ElementBase newElement)
		{
			return ConvertToElementMixEffectIfNeeded(sys.GetDrawingData(), this, newElement);
		}

		/// <summary>
		/// Exact lookup by start cell only, so an element that covers the cell but starts earlier
		/// gives null. For layers that fit a ushort, the key equals GetSortKey.
		/// </summary>
		public virtual ElementBase GetElement(int cue, int layer)
		{
			ulong key = ((ulong)cue) << 32; // cue in upper 32 bits
			key |= (ushort)layer; // layer in lower 32 bits (not using 32, we've limited the size to 100 layers)
			if (Elements.ContainsKey(key))
				return Elements[key];
			return null;
		}

		/// <summary>
		/// Any element inside the new element's block, as GetElementsInside defines it, is removed
		/// first, so adding overwrites. A failure inside the try, such as Add finding the key
		/// already present, is swallowed; the script then lacks the new element, but the removals
		/// stand.
		/// </summary>
		public virtual void AddElement(ElementBase element)
		{
			// Negative positions are ignored without any log.
			if (element == null || element.StartCue < 0 || element.StartLayer < 0)
				return;

			try
			{
				List<ElementBase> elements = GetElementsInside(element.StartCue, element.StartLayer, element.NumCues, element.NumLayers);

				foreach (ElementBase e in elements)
				{
					if (e != null)
					{
						int index = Elements.IndexOfValue(e);
						Elements.RemoveAt(index);
					}
				}

				Elements.Add(element.GetSortKey(), element);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Types other than the five listed, such as MixEffect, create nothing and return null.
		/// </summary>
		public virtual ElementBase AddElement(ElementType type, int startCue, int startLayer)
		{
			ElementBase element = null;

			switch (type)
			{
				case ElementType.Mixer:
					element = new ElementMixer();
					break;

				case ElementType.Source:
					element = new ElementSource();
					break;

				case ElementType.Still:
					element = new ElementStill();
					break;

				case ElementType.Off:
					element = new ElementOff();
					break;

				case ElementType.InputArray:
					element = new ElementInputArray();
					break;

				default:
					break;
			}

			if(element != null)
			{
				element.StartCue = (ushort)startCue;
				element.StartLayer = (ushort)startLayer;
				// Two cues is the smallest length that BusinessLogicCanSize accepts.
				element.NumCues = 2;

				ulong key = element.GetSortKey();
				// Removing an element already keyed at this start cell prevents the
				// ArgumentException that SortedList.Add would raise inside AddElement.
				if (Elements.ContainsKey(key))
					Elements.Remove(key);

				AddElement(element);
			}
			
			return element;
		}

		public virtual void RemoveElement(ulong sortKey)
		{
			if (Elements.ContainsKey(sortKey))
				Elements.Remove(sortKey);
		}

		/// <summary>
		/// Each element is found by its current sort key. Exceptions are swallowed, and any
		/// removals made before one stay in place.
		/// </summary>
		public virtual void RemoveElements(ElementBaseCollection elements)
		{
			try
			{
				for (int i = 0; i < elements.Count; i++)
				{
					ElementBase element = elements[i];

					if (element != null)
						Elements.Remove(element.GetSortKey());
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Needed after StartCue or StartLayer change outside MoveElement, because keys are fixed
		/// when elements are added. If two elements now share a start cell, Add throws and the list
		/// holds only the elements added before that point.
		/// </summary>
		public virtual void ReIndexElements()
		{
			List<ElementBase> elements = new List<ElementBase>(Elements.Values);
			Elements.Clear();
			foreach (ElementBase element in elements)
			{
				Elements.Add(element.GetSortKey(), element);
			}
		}

		public virtual void Clear()
		{
			Elements.Clear();
			CueDatas.Clear();
		}

		/// <summary>
		/// deltaX moves cues and deltaY moves layers. A negative delta cast to ushort wraps, and
		/// adding it to the ushort start wraps back to the smaller value: start cue 5 with deltaX
		/// -2 adds 65534 and stores 3.
		/// </summary>
		public virtual void MoveElements(ElementBaseCollection elements, int deltaX, int deltaY)
		{
			foreach (ElementBase element in elements)
			{
				if (element.StartCue + deltaX < 0 || element.StartLayer + deltaY < 0)
				{
					continue; // element can't be starting anywhere less than 0
				}

				element.StartCue += (ushort)deltaX;
				element.StartLayer += (ushort)deltaY;
			}
			ReIndexElements();
		}

		/// <summary>
		/// list holds positions in key order. Keys are not rebuilt until ReIndexElements runs at
		/// the end, so the positions stay valid while the loop changes element fields.
		/// </summary>
		public virtual void MoveElements(int deltaX, int deltaY, int[] list)
		{
			int count = list.Length;

			for (int i = 0; i < count; i++)
			{
				ElementBase element = GetElementAt(list[i]);

				if (element != null)
				{
					int newX = element.StartCue + deltaX;
					int newY = element.StartLayer + deltaY;
					// Like the collection overload, a move that would go below 0 skips only that
					// element.
					if (newX < 0 || newY < 0)
						continue; // element can't be starting anywhere less than 0
					element.StartCue = (ushort)newX;
					element.StartLayer = (ushort)newY;
				}
			}
			ReIndexElements();
		}

		/// <summary>
		/// Moves only an element that starts exactly at (startCue, startLayer), and overwrites
		/// whatever starts at the destination cell. Other overlaps are not checked.
		/// </summary>
		public virtual void MoveElement(int startCue, int startLayer, int newCue, int newLayer)
		{
			if (newCue < 0 || newLayer < 0)
				return; // element can't be starting anywhere less than 0

			ElementBase element = GetElement(startCue, startLayer);

			if (element != null)
			{
				ulong key = element.GetSortKey();
				Elements.Remove(key);

				element.StartCue = (ushort)newCue;
				element.StartLayer = (ushort)newLayer;

				key = element.GetSortKey();

				if (Elements.ContainsKey(key))
					Elements.Remove(key);

				Elements.Add(key, element);
			}
		}

		/// <summary>
		/// Returns every element whose layer span covers layer, across all cues, in key order.
		/// </summary>
		public virtual List<ElementBase> GetElementsOnLayer(int layer)
		{
			List<ElementBase> elements = new List<ElementBase>();

			foreach (ElementBase e in Elements.Values)
			{
				int maxLayer = e.StartLayer + e.NumLayers;
				if (layer >= e.StartLayer && layer < maxLayer)
				{
					if (!elements.Contains(e))  // Might not be necessary
					{
						elements.Add(e);
					}
				}
			}

			return elements;
		}

		#endregion // Element Methods

		#region Cue Methods

		/// <summary>
		/// Empty when the cue has no data or its name is null.
		/// </summary>
		public virtual string GetCueName(int cue)
		{
			return CueDatas[cue]?.Name ?? string.Empty;
		}

		public virtual string GetCueDesc(int cue)
		{
			return CueDatas[cue]?.Description ?? string.Empty;
		}

		public virtual void SetCueNameDesc(int cue, string name, string desc)
		{
			CueData cd = CueDatas[cue];
			if (cd != null)
			{
				cd.Name = name;
				cd.Description = desc;
			}
			else CueDatas.Add(new CueData(cue, name, desc));
		}

		/// <summary>
		/// Replaces any entry for cue and renumbers cd to it, so the Id that cd arrives with is
		/// ignored.
		/// </summary>
		public virtual CueData AddCueData(int cue, CueData cd)
		{
			CueDatas.Remove(cue);
			cd.Id = cue;
			CueDatas.Add(cd);
			return cd;
		}

		public virtual CueData AddCueData(int cue)
		{
			CueDatas.Remove(cue);
			CueData cd = new CueData(cue, string.Empty, string.Empty);
			CueDatas.Add(cd);
			return cd;
		}

		public virtual CueData GetCueData(int cue)
		{
			return CueDatas[cue];
		}

		/// <summary>
		/// Opens a blank cue at cue. Elements and cue data at or after it shift one cue later, and
		/// elements running across it are stretched.
		/// </summary>
		public virtual void InsertCue(int cue)
		{
			Stack<ElementBase> moveElements = new Stack<ElementBase>();
			Stack<ElementBase> cutElements = new Stack<ElementBase>();

			foreach (ElementBase element in Elements.Values)
			{
				// Elements starting at or after cue move later; elements that start earlier and
				// are still running at cue are stretched instead.
				if (element.StartCue >= cue)
					moveElements.Push(element);
				else if ((element.StartCue + element.NumCues) > cue)
					cutElements.Push(element);
			}

			// Pops run from the last key to the first, so the element with the highest start cue
			// moves first and each destination start cell is already vacated when an element moves
			// into it.
			while (moveElements.Count > 0)
			{
				ElementBase element = moveElements.Pop();
				ulong key = element.GetSortKey();
				MoveElement(element.StartCue, element.StartLayer, element.StartCue + 1, element.StartLayer);
			}

			while (cutElements.Count > 0)
			{
				ElementBase element = cutElements.Pop();
				// Offsets inside an element count from 1 at StartCue: an element at cue 3
				// stretched at cue 5 receives offset 3, which matches the keyframe keys in
				// AddKeyFramesAtCue.
				element.InsertCue(cue - element.StartCue + 1, 1);
			}

			Stack<int> cueIDs = new Stack<int>();

			foreach (int c in CueDatas.Keys)
			{
				if (c >= cue)
					cueIDs.Push(c);
			}

			// Popping reverses the enumeration order, so with ascending keys the highest cue data
			// moves first into a free id.
			while (cueIDs.Count > 0)
			{
				int c = cueIDs.Pop();
				MoveCueData(c, c + 1);
			}

			// The inserted cue gets a blank CueData.
			AddCueData(cue, new CueData());
		}

		/// <summary>
		/// Removes cue and closes the gap. Elements starting at it are deleted, elements after it
		/// move one cue earlier, and elements running across it lose one cue.
		/// </summary>
		public virtual void DeleteCue(int cue)
		{
			CueDatas.Remove(cue);

			List<ElementBase> moveKeyFrames = new List<ElementBase>();
			Stack<ulong> deleteKeys = new Stack<ulong>();

			foreach (ElementBase element in Elements.Values)
			{
				if (element.StartCue == cue) // element is getting deleted
				{
					deleteKeys.Push(element.GetSortKey());
				}
				else if (element.StartCue > cue)  // element needs to be moved up a cue
				{
					moveKeyFrames.Add(element);
				}
				else if (element.StartCue + element.NumCues > cue) // element is being cut
				{
					// An element of two cues or fewer would fall below the two-cue minimum, so it
					// is deleted instead of shortened.
					if (element.NumCues <= 2)
						deleteKeys.Push(element.GetSortKey());
					else
						element.RemoveCue(cue - element.StartCue + 1, 1);
				}
			}

			while (deleteKeys.Count > 0)
				RemoveElement(deleteKeys.Pop());

			// moveKeyFrames is in ascending key order, so the lowest start cue moves back first,
			// into space already freed by deletion or by an earlier move.
			foreach (ElementBase e in moveKeyFrames)
				MoveElement(e.StartCue, e.StartLayer, e.StartCue - 1, e.StartLayer);

			// The deleted cue's own entry was removed at the start, so this renumbers every later
			// entry down by one.
			List<int> cueIDs = CueDatas.Keys.Where(i => i >= cue).ToList();

			foreach (int id in cueIDs)
			{
				MoveCueData(id, id - 1);
			}
		}

		/// <summary>
		/// Does nothing when the source cue has no data.
		/// </summary>
		public virtual void MoveCueData(int cue, int destCue)
		{
			CueData cd = GetCueData(cue);
			if (cd != null)
			{
				CueDatas.Remove(cue);
				cd.Id = destCue;
				CueDatas.Add(cd);
			}
		}

		/// <summary>
		/// Takes the larger of the furthest element end (StartCue + NumCues) and the highest cue
		/// data id. Example: an element at cue 4 with NumCues 3 gives 7; with cue data up to id 5,
		/// the result stays 7.
		/// </summary>
		public virtual int LastCue()
		{
			int lastCue = 0;

			foreach (ElementBase element in Elements.Values)
			{
				if (element.StartCue + element.NumCues > lastCue)
					lastCue = element.StartCue + element.NumCues;
			}

			int lastCueData = CueDatas.Count > 0 ? CueDatas.Keys.Max() : 0;

			if (lastCueData > lastCue)
				lastCue = lastCueData;

			return lastCue;
		}

		/// <summary>
		/// The key is the 1-based offset of cue inside each element, so cue 12 in an element
		/// starting at 10 gives key 3. Input arrays and elements that already have a keyframe there
		/// are skipped. Each other element gets a copy of the keyframe that drives that cue on its
		/// start layer.
		/// </summary>
		public virtual void AddKeyFramesAtCue(int cue)
		{
			List<ElementBase> overlappedElements = GetElementsIntersectingCue(cue);

			if (overlappedElements == null || overlappedElements.Count == 0)
				return;

			foreach (ElementBase element in overlappedElements)
			{
				int key = cue - element.StartCue + 1;

				if (element.Type == ElementType.InputArray || element.KeyFrames.ContainsKey(key))
					continue;

				int keyIndex = element.GetDrivingKeyFrameIndex(element.StartLayer, cue);
				if (keyIndex == -1)
				{
					continue;
				}

				KeyFrame srcKey = element.GetKeyFrame(keyIndex);
				if (srcKey == null)
				{
					continue;
				}

				var newkey = new KeyFrame(srcKey);
				element.AddKeyFrame(key, newkey);
			}
		}

		#endregion // Cue Methods
		
		/// <summary>
		/// Builds a fresh instance and fills it through CopyFrom, so its run state such as
		/// NextCueToRun and FrameCountDown starts at the defaults.
		/// </summary>
		public virtual ScriptFile Clone()
		{
			ScriptFile newFile = new ScriptFile();
			newFile.CopyFrom(this);
			
			return newFile;
		}

		/// <summary>
		/// Replaces this instance's cue data and elements with copies of the source's and takes
		/// over its identity and clock settings. NextCueToRun, frameCountDown and stage-two state
		/// stay as they were on this instance.
		/// </summary>
		public virtual void CopyFrom(ScriptFile script)
		{
			CueDatas.Clear();
			foreach (CueData cueData in script.CueDatas)
				CueDatas.Add(new CueData(cueData));

			Elements.Clear();
			foreach (ElementBase element in script.Elements.Values)
				Elements.Add(element.GetSortKey(), element.Clone());

			Id = script.Id;
			Revision = script.Revision;
			IsAbsolute = script.IsAbsolute;
			clockSourceID = script.clockSourceID;
		}
		
		/// V.I. Head is going to awkward take quite a bit of control over creation and edits of scripts, but there
		/// may still be a need to create lots of demo scripts for many purposes
		public virtual void CreateDemoElements(int count)
		{
			// Builds a diagonal: element i sits at cue i and layer i, two cues long, with one
			// keyframe and an input content named one-based, and cue i gets a matching one-based
			// description.
			Elements.Clear();
			CueDatas.Clear();

			for (int i = 0; i < count; i++)
			{
				ElementSource element = (ElementSource)AddElement(ElementType.Source, i, i);
				element.AddKeyFrame(0, new KeyFrame());
				element.AddContent(0, new ContentData(ContentType.Input, string.Format("Source {0}", i + 1)));

				CueData cueData = new CueData(i, string.Empty, "Cue " + (i + 1).ToString());
				AddCueData(i, cueData);
			}
		}

		/// <summary>
		/// Unlike LastCue, this ignores cue data and reports only the furthest element end.
		/// </summary>
		public virtual int LastCueInShow()
		{
			int lastCue = 0;
			for (int i = 0; i < ElementCount; i++)
			{
				ElementBase element = GetElementAt(i);
				if (element.StartCue + element.NumCues > lastCue)
					lastCue = element.StartCue + element.NumCues;
			}
			return lastCue;
		}

		/// This is all that's needed to get the thumbnails (used only for source elements at the moment) that are in use by this script
		public List<string> GetThumbNames()
		{
			// A thumbnail used by several elements appears once per element.
			List<string> usedThumbnails = new List<string>();

			foreach (ElementBase element in Elements.Values)
			{
				if (!string.IsNullOrEmpty(element.Thumbnail))
					usedThumbnails.Add(element.Thumbnail);
			}

			return usedThumbnails;
		}

		/// <summary>
		/// Renames every input content entry named origName to the source's name, in any element
		/// type. Source elements also take the source's name and thumbnail. Returns true when at
		/// least one element had a match.
		/// </summary>
		public bool EditSource(string origName, Source source)
		{
			bool retval = false;

			foreach (ElementBase element in Elements.Values)
			{
				List<KeyValuePair<int, ContentData>> sources = element.Contents?.Where(s => s.Value.Type == ContentType.Input && s.Value.Name == origName)?.ToList();
				if(!sources.IsNullOrEmpty())
				{
					if (element.Type == ElementType.Source)
					{
						//we are not sure if source elements will be different from other types
						element.Name = source.Name;
						element.Thumbnail = source.Thumbnail;
					}

					sources.ForEach(s => element.Contents[s.Key] = new ContentData(ContentType.Input, source.Name));
					retval = true;
				}
			}

			return retval;
		}

		/// <summary>
		/// Renames every still content entry named stillName, and updates the still and thumbnail
		/// of still elements. Returns true when any element matched.
		/// </summary>
		public bool EditStill(string stillName, string newName)
		{
			bool retval = false;

			foreach (ElementBase element in Elements.Values)
			{
				List<KeyValuePair<int, ContentData>> stills = element.Contents?.Where(s => s.Value.Type == ContentType.Still && s.Value.Name == stillName)?.ToList();
				if(!stills.IsNullOrEmpty())
				{
					if(element is ElementStill elementStill)
					{
						elementStill.Still = newName;
						elementStill.Thumbnail = newName;
					}

					stills.ForEach(s => element.Contents[s.Key] = new ContentData(ContentType.Still, newName));
					retval = true;
				}
			}

			return retval;
		}

		/// <summary>
		/// Stores each element's validity against the system, then fills in any missing cue data.
		/// </summary>
		public void TestValid(SystemMgr sys)
		{
			for (int i = 0; i < Elements.Count; i++)
			{
				ElementBase element = Elements.Values[i];
				element.Valid = element.IsValid(sys);
			}

			TestCueDataCount();
		}

		// weird thing is happening where a cue watch off is found, this is needed to auto test for it constantly
		public bool TestCueDataCount()
		{
			// Adds blank cue data for each id from 0 up to the furthest element end minus 1 that
			// lacks an entry. Returns false when anything had to be added and true when nothing
			// was missing.
			int maxCue = 0;

			foreach (ElementBase element in Elements.Values)
			{
				int elementEndCue = element.StartCue + element.NumCues;
				if (elementEndCue > maxCue)
					maxCue = elementEndCue;
			}

			bool success = true;

			for (int i = 0; i < maxCue; i++)
			{
				if (!CueDatas.ContainsID(i))
				{
					AddCueData(i);
					success = false;
				}
			}

			return success;
		}

		/// <summary>
		/// True when any element has input content with this name.
		/// </summary>
		public bool UsesSource(string name)
		{
			return Elements.Values.Any(e => e.Contents?.Values?.Any(s => s.Type == ContentType.Input && s.Name == name) ?? false);
		}

		/// <summary>
		/// Runs one cue. Function keys and play items fire first. Then NextCueToRun and the trigger
		/// countdown are set, and the script is added to or removed from the script manager's
		/// running set. Only after that are layers paired with elements. The layer work that may
		/// wait for mix-offs goes to a background task, so this method returns before elements
		/// start.
		/// </summary>
		public void Run(SystemMgr sys, int scriptID, int cue, bool enableTriggers = true)
		{
			// Both statics are shared by every ScriptFile, so a Run on any script makes the
			// pending background task of an earlier Run skip starting its layers.
			_lastScriptID = scriptID;
			int runGeneration = Interlocked.Increment(ref _runGeneration);

			CueData cueData = GetCueData(cue);
			CueData prevCueData = GetCueData(cue - 1);

			// Clears the wait handles of elements at this cue; the background task assigns new
			// ones.
			GetElementsIntersectingCue(cue).ForEach(e => e.WaitHandle = null);

			if (cueData != null && cueData.FunctionKeyIDs != null)
			{
				foreach (int id in cueData.FunctionKeyIDs)
				{
					FunctionKey fk = sys.GetFunctionKey(id);
					if (fk != null)
						sys.ExecuteFunctionKey(fk.Id, FunctionKeyArgs.Empty);
				}
			}

			if (cueData != null && cueData.PlayItems != null && cueData.PlayItems.Count > 0)
			{
				SortedList<int, PlayItemCommand> playItems = cueData.PlayItems;

				// Play items are grouped by command and sent in the order of the PlayItemCommand
				// enum, one batch per command. Ids the system does not know are dropped.
				foreach (PlayItemCommand cmd in Enum.GetValues(typeof(PlayItemCommand)))
				{
					List<PlayItem> foundPlayItems = new List<PlayItem>();

					foreach (int pid in playItems.Keys)
					{
						if (playItems[pid] == cmd)
						{
							PlayItem playItem = sys.GetPlayItem(pid);
							if (playItem != null)
								foundPlayItems.Add(playItem);
						}
					}

					if (foundPlayItems.Count == 0)
						continue;

					if (cmd == PlayItemCommand.Cue)
						sys.MachineHAL.Cue(foundPlayItems.ToArray());
					else if (cmd == PlayItemCommand.Play)
						sys.MachineHAL.Play(foundPlayItems.ToArray());
					else if (cmd == PlayItemCommand.Stop)
						sys.MachineHAL.Stop(foundPlayItems.ToArray());
				}
			}

			NextCueToRun = cue + 1;

			// This has to happen before the trigger block below overwrites frameCountDown, because
			// the previous cue's WaitX time is taken from it.
			ResolveWaitXTimeIfNeeded(sys, cue - 1);

			if (cueData != null && cueData.TriggerType != CueTrigger.None && enableTriggers)
			{
				if (cueData.TriggerType == CueTrigger.Wait)
				{
					// The countdown is the trigger time converted to frames at the system field
					// rate.
					frameCountDown = (int)cueData.TriggerTime.GetFrames(sys.VIFieldRate);
					sys.ScriptManager.AddRunningScript(this);
				}
				else if (cueData.TriggerType == CueTrigger.WaitX)
				{
					// Starts at 0; ResolveWaitXTimeIfNeeded later turns its absolute value into a
					// fixed Wait time.
					frameCountDown = 0;
					sys.ScriptManager.AddRunningScript(this);
				}
				else if (cueData.TriggerType == CueTrigger.Time)
				{
					// -1 stands until the machine time is read. When the clock returns a time, the
					// countdown becomes trigger time minus machine time in total frames, and
					// ClockUpdate keeps it current afterwards.
					frameCountDown = -1;
					sys.ScriptManager.AddRunningScript(this);

					// set framecountdown here to be current machine time plus trigger time
					if (sys != null && sys.MachineHAL != null)
					{
						TimeCode mtime = sys.MachineHAL.GetMachineTime(clockSourceID);
						if (mtime != null)
						{
							int trigTime = cueData.TriggerTime.GetTotalFrames() - mtime.GetTotalFrames();
							frameCountDown = trigTime;
						}
					}
				}
				else if (cueData.TriggerType == CueTrigger.TimeOfDay)
				{
					// The countdown is the trigger time minus the current time of day. If weekdays
					// are set and that time has passed or today is not allowed, whole days are
					// added until an allowed weekday is reached: on a Friday with only Monday
					// allowed, three days are added. The result is at least 1.
					TimeCode todDiff = cueData.TriggerTime - new TimeCode(sys.VIFieldRate, DateTime.Now);
					frameCountDown = todDiff.GetFrames();

					DayOfWeek[] daysOfWeek = cueData.GetTriggerDaysOfWeek();
					if (daysOfWeek.Length > 0 && (frameCountDown < 0 || !daysOfWeek.Contains(DateTime.Now.DayOfWeek)))
					{
						int weekday = (int)DateTime.Now.DayOfWeek;
						long framesInDay = new TimeCode(24, 0, 0, 0).GetFrames(sys.VIFieldRate);

						for (int i = 1; i <= 7; ++i)
						{
							frameCountDown += framesInDay;
							if (daysOfWeek.Contains((DayOfWeek)((weekday + i) % 7)))
								break;
						}
					}

					frameCountDown = Math.Max(1, frameCountDown);
					sys.ScriptManager.AddRunningScript(this);
				}
			}
			else if (cueData != null && (cueData.TriggerType == CueTrigger.None || !enableTriggers) && sys.ScriptManager.IsScriptRunning(this))
			{
				// With no trigger, or with triggers disabled, a script still counting down from an
				// earlier cue is taken out of the running set.
				sys.ScriptManager.RemoveRunningScript(this);
			}
			else if (cueData == null && sys.ScriptManager.IsScriptRunning(this))
			{
				sys.ScriptManager.RemoveRunningScript(this);
			}

			lastTriggerType = cueData == null ? CueTrigger.None : cueData.TriggerType;

			// reset for next cue change
			lock(stageTwoSyncRoot)
			{
				// Drops stage-two entries from the previous cue so they cannot start after this
				// cue has run.
				stageTwoLayerElements.Clear();
			}

			// pair the elements to the layers and mix offs first before running the cue step engine
			SortedList<int, ElementBase> elementsToActiveLayers = new SortedList<int, ElementBase>();
			List<int> layersAffected = GetLayersAffectedByThisScript();
			List<int> activeLayerSlaves = new List<int>();
			SortedList<int, ElementBase> disabledElementsToLayers = new SortedList<int, ElementBase>();
			// Each layer gets the enabled element covering this cue, or else the enabled element
			// covering the next cue, which then runs at offset 0 when it starts at the next cue.
			// Slave layers of the paired elements are collected as well.
			foreach (LayerBase layer in sys.HAL.Layers)
			{
				ElementBase current = GetElementIntersecting(cue, layer.LayerID);
				ElementBase prev = GetElementIntersecting(cue - 1, layer.LayerID);
				ElementBase next = GetElementIntersecting(cue + 1, layer.LayerID);

				if(current != null && !current.Disabled)
				{
					elementsToActiveLayers.Add(layer.LayerID, current);

					// slave layers
					processSlaveLayerList(current, activeLayerSlaves);
				}
				else if(next != null && !next.Disabled)
				{
					elementsToActiveLayers.Add(layer.LayerID, next);

					// slave layers
					processSlaveLayerList(next, activeLayerSlaves);
				}
			}

			// pull out the slave layers included in the active slaves list
			foreach (int layer in elementsToActiveLayers.Keys)
			{
				// A layer with its own element is not treated as a slave, even when another
				// element lists it.
				if (activeLayerSlaves.Contains(layer))
					activeLayerSlaves.Remove(layer);
			}

			// Uses the global elements mix-off rate when enabled, otherwise 60.
			int mixOffRate = sys.FrameConfiguration.EnableElementsGlobalSettings ? sys.FrameConfiguration.ElementsGlobalMixOffRate : 60;
			List<LayerBase> mixingLayers = new List<LayerBase>();
			var layersToRun = new List<(LayerBase layer, ElementBase element, int cueOffset, int scriptID)>();

			foreach (LayerBase layer in sys.HAL.Layers)
			{
				// handling slave layers
				if (activeLayerSlaves.Contains(layer.LayerID))
				{
					// Slave layers are neither run nor mixed off; only their last-script record is
					// cleared.
					layer.ClearLastScript();
					continue;
				}

				// handling elements which do not need to be re-run since they're going to completion
				if (disabledElementsToLayers.ContainsKey(layer.LayerID))
				{
					ElementBase element = disabledElementsToLayers[layer.LayerID];
					layer.LastScript = scriptID;
					layer.LastCueOffset = cue - element.StartLayer + 1; //pass offset so ramp knows where we are, but we just passed it
					layer.LastElement = element;
					continue;
				}

				// handling elements to start
				if (elementsToActiveLayers.ContainsKey(layer.LayerID))
				{
					ElementBase element = elementsToActiveLayers[layer.LayerID];
					ElementBase next = GetElementIntersecting(cue + 1, layer.LayerID);
					// The offset is 1 at the element's first cue, so an element at cue 4 with
					// NumCues 3 reaches offset 3 at cue 6, its last cue.
					int cueOffset = cue - element.StartCue + 1;
					if (element != null)
					{
						if (element is ElementSource elementSource)
						{
							Source source = sys.GetSource(elementSource.Source);
							if (source != null && source.InputConfigID != -1)
							{
								InputConfig ic = sys.GetInputConfig(source.InputConfigID);
							}
						}

						// At the element's last cue, with another element following on this layer,
						// the next element is queued for stage two, to start once the layer has
						// gone out; the current element still runs now.
						if (next != null && cueOffset == element.NumCues)
						{
							lock (stageTwoSyncRoot)
							{
								stageTwoLayerElements.Add(new StageTwoElement(layer, next));
							}
							layersToRun.Add((layer, element, cueOffset, scriptID));
						}
						else
						{
							layersToRun.Add((layer, element, cueOffset, scriptID));
						}
					}
					else if (next != null)
					{
						layersToRun.Add((layer, next, 0, scriptID));
					}
					continue;
				}

				// A layer with no element at this cue is handled here if the script uses it
				// anywhere, or, in absolute mode, unless it is always relative.
				if (layersAffected.Contains(layer.LayerID) || (IsAbsolute && !sys.AlwaysRelativeLayers.Contains(layer.LayerID)))
				{
					bool clearLater = true;
					// Only visible layers in a program pixel space mix off; other layers are
					// hidden and cleared at once. In preview-only mode, a visible program layer
					// keeps its state and only its preview layer is cleared.
					if (layer.PixelSpace != null && layer.PixelSpace.IsProgram && layer.IsVisible)
					{
						if (sys.PreviewOnlyScriptingEnabled)
						{
							clearLater = false;
							layer.PreviewLayer?.ClearOut();
						}
						else
						{
							mixingLayers.Add(layer);
							layer.MixOff(mixOffRate);
						}
					}
					else
						layer.IsVisible = false;

					if (clearLater)
					{
						layer.ClearLastScript();
						layer.PreviewLayer?.ClearOut();
					}
				}
			}

			// No task starts when nothing needs to run or mix; stage-two entries still pending are
			// handled on their own task below.
			if (mixingLayers.Count > 0 || layersToRun.Count > 0)
			{
				// The work runs off the calling thread because it polls until mix-offs finish. The
				// closure reads _lastScriptID and the run count again after that wait, so any later
				// Run call stops this one from starting its layers.
				Task.Run(() =>
				{
					// Polls every 16 ms until each layer started mixing off has finished, so new
					// elements do not start under a mix-off.
					while (mixingLayers.Any(l => l.IsMixingOff))
						Thread.Sleep(16);

					// Skips everything, stage two included, when another Run has happened since
					// this one.
					if (scriptID == _lastScriptID && runGeneration == Volatile.Read(ref _runGeneration))
					{
						if (layersToRun.Count > 0)
						{
							// Set the wait handle so that it is triggered for each element. Avoid triggering for
							// every new frame of input with a counter limit
							AutoSetCounterEvent autoCounter = new AutoSetCounterEvent(layersToRun.Count + 1);
							// The counter is sized one above the element count. WaitOne below
							// waits at most 16 ms, and Set then releases it in any case.
							foreach (var runInfo in layersToRun)
							{
								runInfo.element.WaitHandle = autoCounter;
								runInfo.layer.RunElement(runInfo.element, runInfo.cueOffset, runInfo.scriptID);
							}

							//Avoid a deadlock if there is an issue upstream preventing the auto counter from firing. Timeout on the wait after 1 frame
							autoCounter.WaitOne(16);

							//Ensure the event gets resolved if it hasn't already hit the max count
							autoCounter.Set();
						}
						// Stage two runs on this same task after the elements have started, and
						// keeps the task busy until its list is empty.
						if (stageTwoLayerElements.Count > 0)
							processStageTwoLayerElements(scriptID);
					}
				});
			}
			else if (stageTwoLayerElements.Count > 0)
				Task.Run(() => processStageTwoLayerElements(scriptID));
		}

		/// <summary>
		/// Adds the element's slave layer ids to slaveLayers, each once, and deletes from the
		/// element any slave at or below its start layer. i advances only when nothing was removed,
		/// since a removal shifts the next key into position i.
		/// </summary>
		private void processSlaveLayerList(ElementBase element, List<int> slaveLayers)
		{
			if (!(element != null && element.Slaves != null) || element.Slaves.Count == 0)
				return;

			//SortedList<int,SlaveLayerConfig> looks broken, so we wrote our own removal code
			for(int i=0;i<element.Slaves.Count;)
			{
				int slaveId = element.Slaves.Keys[i];
				if(slaveId <= element.StartLayer)
				{
					element.Slaves.Remove(slaveId);
					continue;
				}

				++i;
				if(!slaveLayers.Contains(slaveId))
					slaveLayers.Add(slaveId);
			}
		}

		/// <summary>
		/// When cue is a WaitX cue and the script is still counting, it becomes a Wait cue lasting
		/// the absolute value of frameCountDown, and the change is broadcast.
		/// </summary>
		public void ResolveWaitXTimeIfNeeded(SystemMgr sys, int cue)
		{
			CueData cueData = GetCueData(cue);
			if (cueData!=null && cueData.TriggerType == CueTrigger.WaitX && sys.ScriptManager.IsScriptRunning(this))
			{
				cueData.TriggerType = CueTrigger.Wait;
				cueData.TriggerTime.Set(Math.Abs(frameCountDown));
				//notify other connected clients
				sys.PerformScriptModifiedAndBroadcast(this.Id, true);
			}
		}

		/// <summary>
		/// Follows only a Time trigger on the cue last run. Example: a trigger at 100 frames with
		/// the clock at 90 gives 10; at exactly 100 or past it the countdown is 1, and a clock
		/// reading of 0 sets it back to -1.
		/// </summary>
		public void ClockUpdate(SystemMgr sys, int clockSourceID, TimeCode time)
		{
			// only check cues with the correct time source
			if (this.clockSourceID != clockSourceID) return;

			CueData cueData = GetCueData(NextCueToRun - 1);
			if (cueData == null || cueData.TriggerType != CueTrigger.Time) return;

			long sourceTimeFrames = cueData.TriggerTime.GetFrames(sys.VIFieldRate);
			long timeFrames = time.GetFrames(sys.VIFieldRate);

			if (timeFrames == 0)
			{
				// source time was reset, reset framecountdown
				frameCountDown = -1;
			}
			else
			{
				int countDown = (int)(sourceTimeFrames - timeFrames);
				if (countDown >= 0)
				{
					frameCountDown = (countDown == 0 ? 1 : countDown);
				}
				else if (countDown < 0)
				{
					frameCountDown = 1; // Hack to allow cue to continue to run
				}
			}
		}

		/// <summary>
		/// Loops every 33 ms until the list is empty. Entries whose layer is missing or whose
		/// LastScript differs from Id are dropped. Other entries wait until their layer is hidden,
		/// runs no effect and is not mixing, then run their element from offset 0. The lock is held
		/// for one pass at a time, so Run can clear the list between passes.
		/// </summary>
		private void processStageTwoLayerElements(int scriptID)
		{
			while (stageTwoLayerElements.Count > 0)
			{
				lock (stageTwoSyncRoot)
				{
					for (int i = 0; i < stageTwoLayerElements.Count;)
					{
						var stageTwoElem = stageTwoLayerElements[i];
						LayerBase layer = stageTwoElem.Layer;
						bool remove = false;
						if (layer == null || layer.LastScript != Id)
						{
							remove = true; // layer got taken over by another element to run or another script
						}
						else if (!layer.IsVisible && !layer.EffectRunning && !layer.IsMixing)
						{
							ElementBase element = stageTwoElem.Element;
							layer.RunElement(element, 0, scriptID);
							remove = true;
						}

						if (remove)
							stageTwoLayerElements.RemoveAt(i);
						else
							++i;
					}
				}
				Thread.Sleep(33);
			}
		}

		/// <summary>
		/// Shared by all instances. Run records the script id and bumps the generation, and its
		/// background task compares both before starting layers.
		/// </summary>
		private static int _lastScriptID = -1;
		private static int _runGeneration = 0;



		/// <summary>
		/// In mix-effect mode, picks the first Normal mix effect not used by a mix-effect element
		/// that overlaps the new element's cues. With none free it returns null, unless forced, in
		/// which case MixEffectID is -1. Converted input arrays keep only their first keyframe.
		/// </summary>
		public static ElementBase ConvertToElementMixEffectIfNeeded(DrawingData data, ScriptFile script, ElementBase newElement, bool convertEvenIfNoFreeMixEffectIsFound = false)
		{
			// No converting is needed unless the system is configured in MixEffect mode
			if (data.SystemLayerMode == SystemLayerMode.Layers)
				return newElement;

			List<int> usedMixEffectIds = FindElementsIntersecting(script, newElement.StartCue, newElement.NumCues).OfType<ElementMixEffect>().Select(e => e.MixEffectID).ToList();
			DrawingMixEffect foundMixEffect = data.MixEffects?.Values.Where(me => me.Type == MixEffectType.Normal && !usedMixEffectIds.Contains(me.Id))?.FirstOrDefault();
			if (foundMixEffect == null && !convertEvenIfNoFreeMixEffectIsFound)
			{
				TraceQueue.Trace(null, "No mix effects available to use for converted element");
				return null;
			}

			var converted = new ElementMixEffect(newElement)
			{
				MixEffectID = foundMixEffect != null ? foundMixEffect.Id : -1,
				Name = "MixEffect Element",
			};

			if (newElement.Type == ElementType.InputArray)
			{
				while (converted.KeyFrames.Count > 1)
					converted.KeyFrames.RemoveAt(converted.KeyFrames.Count - 1);
			}

			return converted;
		}

		/// <summary>
		/// Half-open overlap: an element from cue 2 with NumCues 3 covers cues 2 to 4, so it
		/// intersects a range starting at 4 but not one starting at 5.
		/// </summary>
		public static IEnumerable<ElementBase> FindElementsIntersecting(ScriptFile scriptFile, int startCue, int numCues)
		{
			return scriptFile.Elements.Values.Where(e => e.StartCue < startCue + numCues && e.StartCue + e.NumCues > startCue);
		}

		/// <summary>
		/// Asks the model of the layer's frame config for the size limit of the layer's port on the
		/// program bus. Returns null when the layer, its frame config or the model is unknown.
		/// </summary>
		protected virtual SizeI? GetLayerMaximumSize(int layerID, SystemMgr sys)
		{
			LayerBase layer = sys.GetLayer(MixerBus.Program, layerID);
			if (layer?.FrameConfig != null)
			{
				int port = layer.PortID;
				ModelInfoBase vimodel = ModelInfoFactory.GetModelInfo(layer.FrameConfig.Model);
				if (vimodel != null)
				{
					return vimodel.GetLayerMaximumSize(port);
				}
			}

			return null;
		}

		/// <summary>
		/// Scans layers upward from originalStartLayer. The first layer on the wanted master frame
		/// is kept as a fallback. The first one whose maximum size equals masterMaxSize, or any
		/// match when masterMaxSize is null, wins at once. Returns null when no layer belongs to
		/// that master frame.
		/// </summary>
		protected virtual int? FindBestMatchingLayerForFrameConfig(SystemMgr sys,
			int frameConfigID,
			SizeI? masterMaxSize,
			List<int> layersUsed, int originalStartLayer)
		{
			//double check what layer frame configs are using
			int? retval = null;
			int? matchinglayer = null;
			int numlayers = sys.GetLayerCount();

			for (int l = originalStartLayer; l < numlayers; l++)
			{
				if (layersUsed.Contains(l) && l != originalStartLayer)
					continue;

				LayerBase layer = sys.GetLayer(MixerBus.Program, l);
				if (layer?.FrameConfig == null)
				{
					continue;
				}

				if (layer.FrameConfig.RenewMasterFrameID == frameConfigID)
				{
					if (!matchinglayer.HasValue)
						matchinglayer = l;
					//is this layer suitable?
					SizeI? layermax = GetLayerMaximumSize(l, sys);
					if (!masterMaxSize.HasValue || (layermax.HasValue && masterMaxSize.Value == layermax.Value))
					{
						retval = l;
						break; //from the for loop
					}
				}
			}

			return retval.HasValue ? retval : matchinglayer;
		}



		/// <summary>
		/// Lists the types the element may become. Each type starts from a fixed candidate list,
		/// and MixEffect is offered only in mix-effect mode. Mixer and InputArray need room to grow
		/// to two layers. Mixer is also refused when any input content is unknown to sourceList or
		/// goes direct to layer.
		/// </summary>
		public static IList<ElementType> GetAvailableElementTypeConversions(ScriptFile script, ElementBase existingElement, DrawingData drawingData = null, SourceList sourceList = null)
		{
			if (existingElement == null || script == null)
				return Array.Empty<ElementType>();

			int numKeyFrames = drawingData?.DrawingKeyFrames.Count ?? int.MaxValue;
			List<ElementType> convertableTypes = null;

			switch (existingElement.Type)
			{
				case ElementType.Mixer:
					convertableTypes = new List<ElementType> { ElementType.Source, ElementType.Still, ElementType.InputArray };
					if (drawingData?.SystemLayerMode == SystemLayerMode.MixEffects)
						convertableTypes.Add(ElementType.MixEffect);
					break;

				case ElementType.Source:
					convertableTypes = new List<ElementType> { ElementType.Mixer, ElementType.Still, ElementType.InputArray };
					if (drawingData?.SystemLayerMode == SystemLayerMode.MixEffects)
						convertableTypes.Add(ElementType.MixEffect);
					break;

				case ElementType.Still:
					convertableTypes = new List<ElementType> { ElementType.Mixer, ElementType.Source, ElementType.InputArray };
					if (drawingData?.SystemLayerMode == SystemLayerMode.MixEffects)
						convertableTypes.Add(ElementType.MixEffect);
					break;

				case ElementType.InputArray:
					convertableTypes = new List<ElementType> { ElementType.Mixer, ElementType.Source, ElementType.Still };
					if (drawingData?.SystemLayerMode == SystemLayerMode.MixEffects)
						convertableTypes.Add(ElementType.MixEffect);
					break;

				case ElementType.MixEffect:
					convertableTypes = new List<ElementType> { ElementType.Mixer, ElementType.Source, ElementType.Still, ElementType.InputArray };
					break;
			}

			if (convertableTypes == null)
				return Array.Empty<ElementType>();

			// Only the first content entry decides whether Source or Still is offered: Source
			// needs Input content and Still needs Still content.
			ContentData content = existingElement.Contents?.FirstOrDefault().Value;

			if (convertableTypes.Contains(ElementType.Mixer))
			{
				int layersForNewElement = 2;

				int layerDiff = layersForNewElement - existingElement.NumLayers;

				if (!script.BusinessLogicCanMove(0, layerDiff, numKeyFrames, existingElement))
				{
					convertableTypes.Remove(ElementType.Mixer);
				}
				else if (sourceList != null && existingElement.Contents.Values.Where(c => c.Type == ContentType.Input).Select(c => sourceList[c.Name]).Any(s => s == null || s.DirectToLayer))
					convertableTypes.Remove(ElementType.Mixer);
			}

			if (convertableTypes.Contains(ElementType.InputArray))
			{
				int layersForNewElement = 2;

				int layerDiff = layersForNewElement - existingElement.NumLayers;

				if (!script.BusinessLogicCanMove(0, layerDiff, numKeyFrames, existingElement))
					convertableTypes.Remove(ElementType.InputArray);
			}

			if (convertableTypes.Contains(ElementType.Source))
			{
				if (content == null || content.Type != ContentType.Input)
					convertableTypes.Remove(ElementType.Source);
			}

			if (convertableTypes.Contains(ElementType.Still))
			{
				if (content == null || content.Type != ContentType.Still)
					convertableTypes.Remove(ElementType.Still);
			}

			if (convertableTypes.Contains(ElementType.MixEffect))
			{
				bool valid = drawingData?.SystemLayerMode == SystemLayerMode.MixEffects;

				if (!valid)
				{
					convertableTypes.Remove(ElementType.MixEffect);
				}
			}

			return convertableTypes;
		}

		/// performReplacement is set to false for pasting or validation sake and true to actually perform a script swap
		public static (ElementBase element, bool success) ConvertElementType(ScriptFile script, ElementBase existingElement, ElementType targetType, DrawingData drawingData = null, bool performReplacement = true)
		{
			// Returns the converted element and true, or null and false; asking for the element's
			// own type returns the original element.
			if (existingElement == null || script == null)
				return (null, false);

			if (existingElement.Type == targetType)
				return (existingElement, true);

			try
			{
				ElementBase newElement = null;

				int numKeyFrames = drawingData?.DrawingKeyFrames.Count ?? int.MaxValue;

				switch (targetType)
				{
					case ElementType.Mixer:
						// The block must be able to grow to two layers without colliding;
						// otherwise newElement stays null and the conversion fails.
						int layersForNewElement = 2;
						int layerDiff = layersForNewElement - existingElement.NumLayers;
						if (script.BusinessLogicCanMove(0, layerDiff, numKeyFrames, existingElement))
						{
							newElement = new ElementMixer(existingElement)
							{
								Name = "Mixer Element",
								NumLayers = 2,
							};
						}
						break;

					case ElementType.Source:
						newElement = new ElementSource(existingElement)
						{
							Name = "Source Element"
						};
						break;

					case ElementType.Still:
						newElement = new ElementStill(existingElement)
						{
							Name = "Still Element"
						};
						break;

					case ElementType.InputArray:
						// Uses the same two-layer check, then adds two keyframes and two contents.
						// Keyframe 0 copies the keyframe driving offset 0, or is new when there is
						// none; keyframe 1 is new; both take the element's content 0.
						int l = 2;
						int d = l - existingElement.NumLayers;
						if (script.BusinessLogicCanMove(0, d, numKeyFrames, existingElement))
						{
							ElementInputArray ia = new ElementInputArray(existingElement)
							{
								Name = "Input Array",
								NumLayers = 2,
							};
							ia.AddKeyFrame(0, existingElement.GetDrivingKeyFrameAtCueOffset(0) ?? new KeyFrame());
							ia.AddContent(0, existingElement.Contents[0]);
							ia.AddKeyFrame(1, new KeyFrame());
							ia.AddContent(1, existingElement.Contents[0]);
							newElement = ia;
						}
						break;

					case ElementType.MixEffect:
						// Forced conversion, so a mix-effect element comes back even when no mix
						// effect is free; a null result is logged and fails.
						newElement = ConvertToElementMixEffectIfNeeded(drawingData, script, existingElement, convertEvenIfNoFreeMixEffectIsFound: true);
						if (newElement == null)
						{
							TraceQueue.Warn(null, "Failed to get MixEffect element for element conversion");
							return (null, false);
						}
						break;

					default:
						return (null, false);
				}

				if (newElement == null)
					return (null, false);

				// Converting from an input array keeps only the first keyframe.
				if (existingElement.Type == ElementType.InputArray)
				{
					while (newElement.KeyFrames.Count > 1)
						newElement.KeyFrames.RemoveAt(newElement.KeyFrames.Count - 1);
				}

				if (performReplacement)
				{
					// Removes by the existing element's key and adds the new element through
					// AddElement, which also clears anything inside the new element's block.
					script.RemoveElement(existingElement.GetSortKey());
					script.AddElement(newElement);
				}

				return (newElement, true);
			}
			catch (Exception ex)
			{
				// Any exception is logged with its message and reported as failure.
				TraceQueue.Error(null, "Exception during element type conversion: " + ex.Message);
				return (null, false);
			}
		}

		#endregion // Public Methods
	}
}
