using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Sys;
using Newtonsoft.Json;
using Calrevel.BasicPresets;
using Calrevel.Common;
using Calrevel.Peripherals.MachineControl;
using Calrevel.Peripherals.Routers;
using Calrevel.Net;
using Calrevel.Multiviewer;
using Calrevel.Peripherals;
using Calrevel.Testing;
using BackgroundContent = Calrevel.Common.BackgroundContent;
using BackgroundMixEffectBase = Calrevel.Common.BackgroundMixEffectBase;
using BackgroundStill = Calrevel.Common.BackgroundStill;
using DataTypes = Calrevel.Common.DataTypes;
using FrameConfig = Calrevel.Common.FrameConfig;
using InputBase = Calrevel.Common.InputBase;
using InputConfig = Calrevel.Common.InputConfig;
using KeyFrame = Calrevel.Common.KeyFrame;
using LayerBase = Calrevel.Common.LayerBase;
using MixEffectBase = Calrevel.Common.MixEffectBase;
using MixEffectBus = Calrevel.Common.MixEffectBus;
using MixEffectType = Calrevel.Common.MixEffectType;
using PixelSpace = Calrevel.Common.PixelSpace;
using PlayItem = Calrevel.Common.PlayItem;
using Register = Calrevel.Common.Register;
using RegTypes = Calrevel.Common.RegTypes;
using RouterData = Calrevel.Common.RouterData;
using RouterSalvo = Calrevel.Common.RouterSalvo;
using Source = Calrevel.Common.Source;
using Treatment = Calrevel.Common.Treatment;

namespace Calrevel.SystemManager
{
	public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
	{
		#region Properties and Data Members

		/// <summary>
		/// Reapplies each layer's current key frame so its geometry is recomputed against the
		/// changed pixel space. Program and preview layers are checked separately because a layer
		/// and its preview copy can sit in different pixel spaces.
		/// </summary>
		private void UpdatePixelSpaceLayers(int pixelSpaceID)
		{
			if (hal == null) return;
			foreach (LayerBase layer in hal.Layers)
			{
				if (layer.PixelSpace?.Id == pixelSpaceID)
				{
					layer.ApplyKeyFrame(layer.KeyFrame);
					// Borders are refreshed only for visible layers. A hidden layer gets its
					// border the next time it is shown.
					if (layer.IsVisible)
						layer.ApplyBorderSettings();
				}
				if (layer.PreviewLayer?.PixelSpace?.Id == pixelSpaceID)
				{
					layer.PreviewLayer.ApplyKeyFrame(layer.PreviewLayer.KeyFrame);
					if (layer.PreviewLayer.IsVisible)
						layer.PreviewLayer.ApplyBorderSettings();
				}
			}
		}

		#endregion
		#region Pixel Spaces

		/// <summary> Removes a pixel space and its paired preview pixel space from the pixel space collection. </summary>
		/// <param name="id"> The id of the pixel space to remove. </param>
		public virtual void RemovePixelSpace(int id)
		{
			PixelSpace pixelSpace = PixelSpaces[id];
			if (pixelSpace != null)
			{
				PixelSpaces.Remove(id);
			}
			// previewPixelSpaces maps a program pixel space id to its preview pixel space id. This
			// branch handles the case where id is a program space.
			if (previewPixelSpaces.ContainsKey(id))
			{
				// Remove the Preview Pixel Space paired with the specified Pixel Space
				PixelSpaces.Remove(previewPixelSpaces[id]);
				// and then remove the key/value pair from the dictionary
				previewPixelSpaces.Remove(id);
			}
			//Backup for if any of the values are set to zero. 
			int valueRef = previewPixelSpaces.GetKeyOf(id, -1);
			if (valueRef != -1)
			{
				previewPixelSpaces.Remove(valueRef);
			}

			OnPixelSpacesChanged();
			PerformDataObjectChanged(DataTypes.PixelSpaces);
		}

		/// <summary> Automatically add a new preview pixel space for the specified program space. </summary>
		/// <remarks> This does not create a new ID for the program space, but uses the specified id if it's already created. </remarks>
		/// <param name="programID"> The program-based pixel space ID. </param>
		public virtual void AddPreviewPixelSpace(int programID)
		{
			AddPreviewPixelSpace(programID, -1);
		}

		/// <summary> Automatically add a new preview pixel space for the specified program space. </summary>
		/// <param name="programID"> The program-based pixel space ID. </param>
		/// <param name="previewID"> The preview-based pixel space ID. </param>
		protected void AddPreviewPixelSpace(int programID, int previewID)
		{
			PixelSpace programSpace = GetPixelSpace(programID);
			if (programSpace == null ) return;
			// Chooses the preview id. An existing pairing is reused. A program id of 100 or above
			// gets one more than the largest id in use, e.g. keys {100, 101, 105} give 106.
			// Otherwise previewID stays -1, which PixelSpaceHasPreview treats as having no
			// preview.
			if(previewID < 0)
			{
				if (PreviewPixelSpaces.ContainsKey(programID))
					previewID = PreviewPixelSpaces[programID];
				else if (programID >= 100)
					previewID = PixelSpaces.Keys.Max() + 1;
			}
			PixelSpace previewSpace = new PixelSpace { Id = previewID, Bus = MixerBus.Preview };

			// Copies geometry and settings from the program space so the preview shows the same
			// area.
			previewSpace.CopyFromOtherBus(programSpace);

			PixelSpaces.Add(previewSpace);

			// The pairing is recorded only after the preview space is in PixelSpaces, so
			// GetPreviewPixelSpace can resolve it.
			PreviewPixelSpaces.Add(programID, previewSpace.Id);
		}

		/// <summary> Removes all pixel spaces from the pixel space collection. </summary>
		public virtual void ClearPixelSpaces()
		{
			// The pairings are cleared first so no pairing is left pointing at a removed space.
			PreviewPixelSpaces.Clear();
			PixelSpaces.Clear();
			OnPixelSpacesChanged();
			PerformDataObjectChanged(DataTypes.PixelSpaces);
		}

		public virtual PixelSpace GetProgramPixelSpace(int previewID)
		{
			return PreviewPixelSpaces.GetProgramPixelSpace(previewID);
		}

		public virtual PixelSpace GetPreviewPixelSpace(int programID)
		{
			if(PreviewPixelSpaces.TryGetValue(programID, out int previewID))
				return PixelSpaces[previewID];
			return null;
		}

		public virtual bool PixelSpaceHasPreview(int programID) 
		{
			// An entry whose preview id is negative counts as no preview.
			return (PreviewPixelSpaces.TryGetValue(programID, out int prevSpaceId) && prevSpaceId >= 0);
		}

		/// <summary>
		/// Returns the part of the pixel space that falls inside the frame, in frame-local
		/// coordinates. For a frame area of (1920,0,1920,1080) and a pixel space of
		/// (1800,100,400,300), the intersection is (1920,100,280,300) and the result is
		/// (0,100,280,300). Either id being unknown gives RectangleI.Empty.
		/// </summary>
		public RectangleI GetPixelSpaceRectangle(int frameId, int pixelSpaceId)
		{
			FrameConfig frame = FrameConfigs[frameId];
			PixelSpace pixelSpace = PixelSpaces[pixelSpaceId];
			if (frame != null && pixelSpace != null)
				return RectangleI.Intersect(new RectangleI[] {pixelSpace.Rect, frame.FrameAOR}).SubtractLocation(frame.FrameAOR.Location);
			return RectangleI.Empty;
		}

		public IList<PixelSpace> GetPixelSpacesIntersectWithFrame(int frameId)
		{
			FrameConfig frameConfig = FrameConfigs[frameId];
			if(frameConfig != null)
				return PixelSpaces.Where(p => p.Rect.IntersectsWith(frameConfig.FrameAOR)).ToList();
			return Array.Empty<PixelSpace>();
		}

		public virtual void OnPixelSpacesChanged()
		{
			// PixelSpacesChanged is raised with a null sender.
			if (SuppressDataObjectChanged) return;
			PixelSpacesChanged?.Invoke(null, EventArgs.Empty); 
		}

		public virtual void LoadBackgroundImage(MixerBus bus, int pixelSpaceID, string fileName)
		{
			PixelSpace pixelSpace = GetPixelSpace(pixelSpaceID);
			if (pixelSpace == null)
				return;
			// Background mix effects are keyed by the program pixel space id. A request against a
			// preview space is therefore redirected to its program space, with the bus swapped.
			// Program on a preview space means the preview side of the program mix effect.
			if (pixelSpace.IsPreview)
			{
				bus = bus == MixerBus.Program ? MixerBus.Preview : MixerBus.Program;
				pixelSpace = GetProgramPixelSpace(pixelSpaceID);
				if (pixelSpace == null) return;
				pixelSpaceID = pixelSpace.Id;
			}
			BackgroundMixEffectBase bmeB = hal?.MixEffects?.OfType<BackgroundMixEffectBase>()
							.FirstOrDefault(me => me.PixelSpaceID == pixelSpaceID);
			if (bmeB == null || pixelSpace == null) return;
			// An existing still with the same pixel space and file name (case-sensitive compare)
			// is reused, so repeated loads do not add duplicate background contents.
			BackgroundStill backgroundStill = BackgroundContents.OfType<BackgroundStill>().FirstOrDefault(s => s.PixelSpaceID == pixelSpaceID && string.Compare(fileName, s.FileName) == 0);
			if (backgroundStill == null)
			{
				backgroundStill = new BackgroundStill(pixelSpaceID, fileName);
				var result = AddBackgroundContent(backgroundStill, -1);
				if (!result.HasValue)
				{
					TraceQueue.Warn(this, "Unable to set background still for pixel space {0} with file {1}", pixelSpaceID, fileName);
					return;
				}
				backgroundStill.Id = result.Value;
			}
			// Mix effect bus 0 is program and 1 is preview.
			var mxEffectBus = (MixEffectBus)(bus == MixerBus.Program ? 0 : 1);
			if (!ApplyContentToMixEffect(bmeB.Id, mxEffectBus, backgroundStill))
				TraceQueue.Warn(this, "Unable to apply background still {0} to mix effect {1} for pixel space {2}", fileName, bmeB.Id, pixelSpaceID);
		}

		/// <summary>
		/// pixelSpaceID is not used. Every background mix effect is mixed with a duration of 30.
		/// </summary>
		public virtual void TransitionToBackgroundImage(int pixelSpaceID)
		{
			TransitionBackground(30);
		}

		public virtual void TransitionBackground(int duration)
		{
			var bmes = hal?.MixEffects?.Where(me => me.Type == MixEffectType.Background);
			if (bmes != null && bmes.Any())
			{
				foreach (var bme in bmes) bme.Mix(duration);
			}
		}

		/// <summary>
		/// Switches a source to to a specific layer through the router (if necessary)
		/// </summary>
		/// <param name="source"></param>
		/// <param name="layer"></param>
		/// <returns></returns>
		public virtual bool SwitchToLayer(Source source, LayerBase layer, List<RouterCrosspoint> additionalReservedCrosspoints = null)
		{
			List<RouterCrosspoint> crosspointsSwitched = new List<RouterCrosspoint>();
			return SwitchToLayer(source, layer, ref crosspointsSwitched, additionalReservedCrosspoints, false);
		}

		public virtual bool SwitchToLayer(Source source, LayerBase layer, ref List<RouterCrosspoint> crosspointsSwitched, List<RouterCrosspoint> additionalReservedCrosspoints, bool suppressMessages)
		{
			if (layer == null || routerHAL == null || source == null)
				return false;
			// Sources wired directly to a layer need no routing, so this counts as success and
			// nothing is added to crosspointsSwitched.
			if (source.DirectToLayer)
				return true;

			// Finding a free path and switching it happen under one lock. Without it, two callers
			// could pick the same free crosspoint before either one switches it.
			lock (routerCascadeSwitchLock)
			{
				var crosspoints = RouterPatchHelper.FindAvailableCrosspointPath(this, source, layer.ActiveBus,
					layer.LayerID, additionalReservedCrosspoints);
				if (crosspoints == null || crosspoints.Count == 0)
				{
					if (!suppressMessages)
					{
						//Throwing an exception here would leave the dde write unhandled, 
						//so a message is written to the trace instead

						string errMsg = string.Format("No routing path available to patch layer {0} to input {1} on router ID {2}",
							layer.LayerID - 1, source.RouterInput + 1, source.RouterID);
						Log.Warn(errMsg);
					}
					return false;
				}

				foreach (RouterCrosspoint crosspoint in crosspoints)
					routerHAL.SetOutputStatus(crosspoint.RouterID, crosspoint.Output, crosspoint.Input);

				// Crosspoints are appended only on success. Callers can accumulate them across
				// several calls, for example to pass them as reserved crosspoints later.
				crosspointsSwitched.AddRange(crosspoints);

				return true;
			}
		}

		public List<int> GetPatchableFrameIDsForSource(Source source)
		{
			var frameIds = new List<int>();
			if (source != null)
			{
				foreach (var frameID in GetFrameIDs())
				{
					if (SourcePatchIsValid(source, frameID))
						frameIds.Add(frameID);
				}
			}
			return frameIds;
		}

		/// <summary>
		/// Tests to see if a specific source can be routed to a Frame.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="frameID"></param>
		/// <returns>True if the source can be routed to a frame</returns>
		public virtual bool SourcePatchIsValid(Source source, int frameID)
		{
			if (source == null) 
				return false;
			// For direct sources RouterInput is used as the layer index, so the patch is valid
			// only if that layer belongs to the frame.
			if (source.DirectToLayer)
			{
				var layer = hal.Layers[source.RouterInput];
				return layer?.FrameID == frameID;
			}
			var crosspoints = RouterPatchHelper.FindAvailableCrosspointPath(this, source, frameID);
			// A frame is valid only if the path ends on a crosspoint whose router id equals the
			// frame id.
			return (crosspoints != null && crosspoints.Any(cp => cp.RouterID == frameID));
		}

		/// <summary>
		/// Performs the actual Routing of a source to an particular Frame, beyond the last router.
		/// </summary>
		/// <param name="source">The source to route</param>
		/// <param name="frameID">The frame the source should be rerouted to</param>
		/// <returns>The input port that the source is switched to on the specified port. 
		/// If the port is within or directly on a Frame DAT card, then the ID for the corresponding Frame input will be returned. 
		/// If the ID is not a frame or is not a valid patchable port, null will be returned</returns>
		public virtual InputBase SwitchToInput(Source source, int frameID)
		{
			if (source == null)
				return null;
			InputBase input = null;
			if (source.DirectToLayer)
			{
				input = hal.Inputs[source.RouterInput];
			}
			else
			{
				if (routerHAL != null)
				{
					lock (routerCascadeSwitchLock)
					{
						IList<RouterCrosspoint> crosspoints = RouterPatchHelper.FindAvailableCrosspointPath(this, source, frameID);

						if (crosspoints == null || crosspoints.Count == 0)
						{
							string errMsg = string.Format("No routing path available to patch source {0} to Frame {1}.",
							source, frameID);
							Log.Warn(errMsg);
							return null;
						}
						foreach (RouterCrosspoint crosspoint in crosspoints)
						{
							// Crosspoints on internal crosspoint routers are not switched through
							// the router HAL. They identify the frame input instead, matched by
							// router id as frame id and input as port. Only the first match is
							// used.
							if (routerHAL.GetRouter(crosspoint.RouterID) is Internal_Crosspoint)
							{
								if (input==null)
									input = hal.Inputs.FirstOrDefault(i => i.FrameID == crosspoint.RouterID && i.PortID == crosspoint.Input);
							}
							else
								routerHAL.SetOutputStatus(crosspoint.RouterID, crosspoint.Output, crosspoint.Input);
						}
					}
				}
			}
			// The source's input configuration is applied to whichever input was resolved, for
			// both direct and routed sources.
			if (input != null)
			{
				var inputConfig = InputConfigs[source.InputConfigID];
				if (inputConfig != null)
					input.ApplyInputConfig(inputConfig);
			}
			return input;
		}

		public virtual void Switch(int routerID, int output, int input)
		{
			if (RouterHAL != null)
			{
				// Router errors are logged and not rethrown, so a failed switch does not reach the
				// caller.
				try
				{
					RouterHAL.SetOutputStatus(routerID, output, input);
				}
				catch
				{
					Log.Error("Exception accessing Router HAL");
				}
			}
		}

		public virtual void Switch(RouterSalvo salvo)
		{
			if (RouterHAL != null && salvo != null)
			{
				try
				{
					routerHAL.SetSalvoStatus(salvo);
				}
				catch
				{
					Log.Error("Exception accessing Router HAL");
				}
			}
		}

		/// <summary>
		/// Returns the list of Router Types the HAL can support
		/// </summary>
		public virtual IList<string> GetRouterTypes()
		{
			if (routerHAL != null)
			{
				var types = new List<string>(routerHAL.GetRouterTypes());
				return types;
			}
			return new List<string>();
		}

		public virtual int GetRouterOutput(int id, int output)
		{
			if (routerHAL != null)
			{
				// Returns -1 when there is no router HAL or the output query fails.
				if (routerHAL.QueryOutput(id, output))
					return routerHAL.GetOutputStatus(id, output);
			}
			return -1;
		}

		public virtual int[] GetRouterOutputs(int id)
		{
			if (routerHAL != null)
				return routerHAL.GetOutputs(id);
			return null;
		}

		public virtual bool QueryRouterOutputs(int id)
		{
			if (routerHAL != null)
				return routerHAL.QueryOutputs(id);
			return false;
		}

		/// <summary> Add a new list of routers to the RouterHal. </summary>
		/// <param name="RouterDataArray"> The router data  array </param>
		public virtual bool AddRouters(List<RouterData> RouterDataArray)
		{
			if (routerHAL != null && RouterDataArray != null)
			{
				if (routerHAL.AddRouters(RouterDataArray.ToArray()))
				{
					PerformDataObjectChanged(DataTypes.Routers);
					OnRoutersChanged();
					return true;
				}
			}
			return false;
		}

		private void OnRoutersChanged()
		{
			if (!SuppressDataObjectChanged)
				RoutersChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Gets the inventory of available routers in the HAL system.
		/// </summary>
		/// <returns> An enumerable list of router data, empty if there is no router HAL.</returns>
		public virtual IList<RouterData> GetRouters() => routerHAL?.GetRouters() ?? Array.Empty<RouterData>();
		
		/// <summary> Removes the router from the HAL and router data array</summary>
		/// <param name="id"> The id of the router to remove </param>
		public virtual void RemoveRouter(int id)
		{
			if (routerHAL != null)
			{
				routerHAL.RemoveRouter(id);
				PerformDataObjectChanged(DataTypes.Routers);
				OnRoutersChanged();
			}
		}

		/// <summary> Resets router to set default points and return true or false based on whether it was successful </summary>
		/// <param name="routerData"> The router data of the router to reset </param>
		public virtual bool ResetRouterDefaults(RouterData routerData)
		{
			if (routerHAL?.ResetRouterDefaults(routerData) ?? false)
			{
				PerformDataObjectChanged(DataTypes.Routers);
				OnRoutersChanged();
				return true;
			}
			return false;
		}

		/// <summary> Return the play item with the given index. </summary>
		/// <param name="id"> The index of the item to return. </param>
		public virtual PlayItem GetPlayItem(int id)
		{
			return PlayItems[id];
		}

		public virtual void RemovePlayItem(int id)
		{
			// The play item and its DDR registers are removed under the register map lock, so
			// register lookups never see a register for a missing item.
			lock (_registerDataMapLock)
			{
				PlayItems.Remove(id);
				regDataMap.RemoveRegistersByLookupID(RegTypes.DDR, id);
			}
			PerformDataObjectChanged(DataTypes.PlayItems);
		}

		public virtual void AddPlayItem(PlayItem playItem)
		{
			if (playItem != null)
			{
				lock (_registerDataMapLock)
				{
					playItems.Add(playItem);
					// Each added play item renames its DDR register, keeping the register name in
					// step with the item name.
					regDataMap.RenameRegister(RegTypes.DDR, playItem.Id, playItem.Name);
				}
				PerformDataObjectChanged(DataTypes.PlayItems);
			}
		}

		public virtual void Play(PlayItem pi)
		{
			if (machineHAL != null && pi != null)
			{	
				machineHAL.Play(new[] { pi });
			}
		}
		
		public IMachineHAL GetMachineHAL()
		{
			return machineHAL;
		}
		#endregion

		#region Basic Presets

		public virtual BasicPreset LearnBasicPreset(int presetID)
		{
			if (BasicPresets == null) return null;
			BasicPreset bp = BasicPresets[presetID];
			// An unknown id creates a preset under that id before learning into it.
			if(bp == null)
			{
				AddBasicPreset(presetID, new BasicPreset(this));
				bp = BasicPresets[presetID];
			}
			bp.LearnPreset(this);
			PerformDataObjectChanged(DataTypes.BasicPresets);
			return bp;
		}

		public virtual BasicPreset LearnBasicPreset()
		{
			if (BasicPresets == null) return null;
			BasicPreset bp = new BasicPreset(this);
			// The preset gets the next free id. The new id is readable from the returned preset.
			basicPresets.AddNewID(bp);
			PerformDataObjectChanged(DataTypes.BasicPresets);
			return bp;
		}


		public virtual void ApplyBasicPreset(int presetID, int dur)
		{
			if (BasicPresets == null) return;
			BasicPreset bp = BasicPresets[presetID];
			if (bp == null)
				return;
			bp.ApplyPreset(this, dur);
		}


		public virtual void ApplyBasicPreset(int presetID, int dur, ulong mask)
		{
			// A zero mask selects nothing, so nothing is applied.
			if (BasicPresets == null || mask == 0) return;
			BasicPreset bp = BasicPresets[presetID];
			if (bp == null)
				return;
			bp.ApplyPreset(this, dur, mask);
		}


		public virtual void ApplyBasicPresets(SortedCollection<BasicPreset> presets)
		{
			if (presets == null || BasicPresets == null) return;
			// Replaces all stored presets rather than merging with them.
			BasicPresets.Clear();
			BasicPresets.CopyFrom(presets);
			PerformDataObjectChanged(DataTypes.BasicPresets);
		}


		public virtual void RemoveBasicPreset(int presetID)
		{
			if (BasicPresets == null) return;
			BasicPresets.Remove(presetID);
			PerformDataObjectChanged(DataTypes.BasicPresets);
		}


		public virtual BasicPreset GetBasicPreset(int presetID)
		{
			return BasicPresets[presetID];
		}

		public virtual void AddBasicPreset(int id, BasicPreset bp)
		{
			bp.Id = id;
			BasicPresets.Add(bp);
			PerformDataObjectChanged(DataTypes.BasicPresets);
		}

		public virtual void ClearBasicPresets()
		{
			BasicPresets.Clear();
			PerformDataObjectChanged(DataTypes.BasicPresets);
		}

		public virtual int GetBasicPresetCount()
		{
			return BasicPresets.Count;
		}
		#endregion // Basic Preset Utilities

		#region Treatments

		public virtual int GetTreatmentCount()
		{
			return Treatments.Count;
		}

		public virtual Treatment GetTreatment(int id)
		{
			return Treatments[id];
		}


		public virtual void RemoveTreatment(int id)
		{
			lock (_registerDataMapLock)
			{
				Treatments.Remove(id);
				regDataMap.RemoveRegistersByLookupID(RegTypes.Treat, id);
			}
			PerformDataObjectChanged(DataTypes.Treatments);
		}

		/// <summary> Clear out the treatments </summary>
		public virtual void ClearTreatments()
		{
			// Treatment registers are rebuilt by automapping after the clear, so they match the
			// now-empty collection.
			Treatments.Clear();
			lock (_registerDataMapLock)
			{
				regDataMap.Automap(this, RegTypes.Treat);
			}
			PerformDataObjectChanged(DataTypes.Treatments);
		}

		public virtual Treatment GetTreatmentByIndex(int index)
		{
			return Treatments.GetByIndex(index);
		}


		public virtual void ApplyTreatment(MixerBus bus, int layerID, int treatmentID, bool updateElement)
		{
			LayerBase layer = GetLayer(bus, layerID);
			Treatment treatment = GetTreatment(treatmentID);
			if (layer == null || treatment == null)
				return;
			// A visible layer in a program space is animated over the treatment's duration. Other
			// layers take the key frame at once.
			if (layer.IsVisible && layer.PixelSpace != null && layer.PixelSpace.IsProgram)
			{
				// The treatment is applied to a copy so the layer's current key frame stays the
				// starting point of the morph.
				KeyFrame keyFrame = new KeyFrame(layer.KeyFrame);
				treatment.ApplyTreatment(keyFrame);
				layer.MorphToKeyFrame(keyFrame, keyFrame.Duration, updateElement);
				// Transparency is mixed separately, and only when it changes.
				if (layer.Transparency != keyFrame.Transparency)
					layer.MixTo(keyFrame.Duration, keyFrame.Transparency);
				if (updateElement)
					PerformScriptModifiedAndBroadcast(layer.LastScript, true);
			}
			else
			{
				KeyFrame keyFrame = new KeyFrame(layer.KeyFrame);
				treatment.ApplyTreatment(keyFrame);
				ApplyKeyFrame(layer, keyFrame, updateElement);
			}
		}

		public virtual void ApplyTreatment(MixerBus bus, List<int> layerIDs, int treatmentID, bool updateElements)
		{
			foreach (int layerID in layerIDs)
			{
				ApplyTreatment(bus, layerID, treatmentID, updateElements);
			}
		}

		public virtual void ClearTreatment(MixerBus bus, List<int> layerIDs, bool updateElement)
		{
			// Position and size are inactive, so clearing keeps the layer where it is and resets
			// only the other treatment properties. It is applied to the layer's own key frame in
			// place.
			Treatment defaultNoAffect = new Treatment(new KeyFrame()) { PositionActive = false, SizeActive = false };
			foreach (int layerID in layerIDs)
			{
				LayerBase layer = GetLayer(bus, layerID);
				if (layer != null)
				{
					defaultNoAffect.ApplyTreatment(layer.KeyFrame);
					ApplyKeyFrame(layer, layer.KeyFrame, updateElement);
				}
			}
		}

		/// <summary> Add a new treatment to the list of stored treatments </summary>
		/// <param name="treatment"> The treatment to store. </param>
		/// <returns> The  ID of the newly added treatment. </returns>
		public virtual int AddTreatment(Treatment treatment)
		{
			// A negative id requests a newly assigned id. Otherwise the given id is used as is.
			if (treatment.Id < 0)
				treatment.Id = Treatments.AddNewID(treatment);
			else
				Treatments.Add(treatment);

			if (regDataMap != null)
			{
				lock (_registerDataMapLock)
				{
					SortedCollection<Register> registers = regDataMap.GetRegisterList(RegTypes.Treat);
					bool found = false;
					// Every existing register that refers to this treatment is renamed to match,
					// so re-adding an existing treatment does not create a second register.
					foreach (Register reg in registers)
					{
						if (reg.LookupID == treatment.Id)
						{
							if (reg.Name != treatment.Name)
							{
								reg.Name = treatment.Name;
							}
							found = true;
						}
					}
					if (!found)
					{
						// A new register takes the first free slot unless the treatment carries
						// its own index of 0 or above.
						int id = regDataMap.GetFreeID(registers);
						if (treatment.Index >= 0)
							id = treatment.Index;
						regDataMap.AddRegister(RegTypes.Treat, id,
											   new Register(RegTypes.Treat, treatment.Id, treatment.Name));
					}
				}
			}
			PerformDataObjectChanged(DataTypes.Treatments);
			return treatment.Id;
		}


		/// <summary> Create a treatment from a given layers key frame </summary>
		/// <param name="bus"> The mixer bus </param>
		/// <param name="layerID"> The layer to learn from </param>
		/// <returns> The treatment object with the key frame learned from the layer </returns>
		public virtual Treatment GetTreatmentFromLayer(MixerBus bus, int layerID)
		{
			LayerBase layer = GetLayer(bus, layerID);
			if (layer != null)
				return new Treatment(layer.KeyFrame);
			return null;
		}

		public virtual void SetTreatmentDefault(int treatmentID)
		{
			Treatments.DefaultTreatmentID = treatmentID;
			PerformDataObjectChanged(DataTypes.Treatments);
		}

		/// <summary> Create a treatment from a given layers key frame and name </summary>
		/// <param name="bus"> The mixer bus </param>
		/// <param name="layerID"> The layer to learn from </param>
		/// <param name="name"> The name of the treatment to save </param>
		/// <returns> The ID of the stored treatment </returns>
		public virtual int LearnTreatment(MixerBus bus, int layerID, string name)
		{
			Treatment treatment = GetTreatmentFromLayer(bus, layerID);
			if (treatment == null)
				return -1;
			// Setting the id to -1 makes AddTreatment assign a new id, so learning never
			// overwrites a stored treatment. GetTreatmentFromLayer returns null for an unknown
			// layer.
			treatment.Id = -1;
			treatment.Name = name;
			return AddTreatment(treatment);
		}
		#endregion Treatments

		#region Network Interface Starters

		public virtual bool StartupRemotingInterface()
		{
			// Any running interface is shut down first, so a restart never leaves two running.
			ShutdownRemotingInterface();
			try
			{
				remotingInterface = new ServerRemotingInterface(this);
				remotingInterface.Startup();
				RemotingInterfaceStarted?.Invoke();
			}
			catch (Exception e)
			{
				Log.Error(e, "Error Starting up Remoting Interface: " + e.Message);
				return false;
			}
			return true;
		}

		public virtual void ShutdownRemotingInterface()
		{
			if (remotingInterface == null) return;
			try
			{
				remotingInterface.Shutdown();
				remotingInterface = null;
				// UDP interface tests depend on the remoting interface and are dropped with it.
				// ToList takes a snapshot so _tests can be changed inside the loop.
				foreach(var test in _tests.OfType<UDPInterfaceTest>().ToList())
                {
					_tests.Remove(test);
                }
			}
			catch
			{
				Log.Error("Error Shutting down remoting interface");
			}
		}
		#endregion
	}
}
