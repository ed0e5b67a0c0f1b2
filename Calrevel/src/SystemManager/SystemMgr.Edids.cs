/*
 * Manages background content, EDIDs and multiviewer output checks for the system manager.
 * Background content is kept in BackgroundContents; a new still is loaded into each background
 * source on the same pixel space through the HalEVLEDEX still loader, and the content is removed
 * again when a load fails. Each stored content gets a BGContent register, changed under
 * _registerDataMapLock. EDIDs live in _edids and are written to hardware inputs through hal; adds,
 * removals and applies raise UserEdidsChanged or InputEdidsChanged unless
 * SuppressDataObjectChanged is set. Removing an EDID first resets every input using it to the
 * factory EDID for its connector.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using Calrevel.Common;
using Calrevel.Edids;
using Calrevel.Hardware;
using Calrevel.Hardware.Echo;
using Calrevel.Multiviewer;
using Calrevel.Testing;

namespace Calrevel.SystemManager
{
	public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
	{
		#region LDF Acquisition and related
		/// <summary>
		/// Returns the content's Id once stored, or null for null content or a still that failed to
		/// load. A known Id is updated in place with CopyFrom; an unknown Id is added and, for
		/// stills, loaded before the register step.
		/// </summary>
		public int? SetBackgroundContent(BackgroundContent content, bool autoCreateRegisterIfMissing = true)
		{
			if (content == null) return null;

			// Add or update background content
			BackgroundContent update = BackgroundContents.FirstOrDefault(c => c.Id == content.Id);
			if (update != null)
			{
				update.CopyFrom(content);
				PerformDataObjectChanged(DataTypes.BackgroundContent);
			}
			else
			{
				// Added before loading, so the failure path further down has to remove it again.
				BackgroundContents.Add(content);
				// This is new, we need to load a still into each background
				if (content is BackgroundStill bgStill)
				{
					bool success = true;
					// Stills are only loaded on HalEVLEDEX hardware; on any other hal the content is
					// accepted without loading and success stays true.
					if (hal is HalEVLEDEX evledex)
					{
						if (evledex.BackgroundStillLoader == null)
						{
							Log.Warn(
								"BackgroundStillLoader is not available to load background sources.");
							success = false;
						}
						else
						{
							// load the still into every individual background source that is assigned to this background content
							foreach (BackgroundSource backgroundSource in
								backgroundContents.OfType<BackgroundSource>()
									.Where(bg => bg.PixelSpaceID == content.PixelSpaceID))
							{
								evledex.BackgroundStillLoader.AddStill(backgroundSource, bgStill);
								bool waiting = false;
								// waiting turns true when polling should stop, whether the load
								// succeeded or failed. Queued sleeps 50 ms and checks again,
								// Loaded moves on to the next source, and any other state counts
								// as a failure.
								while (!waiting)
								{
									try
									{
										// Single throws when the loader holds no entry, or more
										// than one, for this source and still pair; the catch
										// below treats that as a failed load.
										LoadResult result = evledex.BackgroundStillLoader.ImageStates
											.Single(item => item.Item1 == backgroundSource.Id && item.Item2 == bgStill.Id).Item3;
										switch (result)
										{
											case LoadResult.Loaded:
												waiting = true;
												break;
											case LoadResult.Queued:
												Thread.Sleep(50);
												break;
											default:
												Log.Warn(
													$"Background still {bgStill.Name} failed to load for background source {backgroundSource.Name}. State: {result}");
												waiting = true;
												success = false;
												break;
										}
									}
									catch (Exception ex)
									{
										Log.Warn(ex,
											$"Error checking background still load state for {bgStill.Name} on source {backgroundSource.Name}: {ex.Message}");
										waiting = true;
										success = false;
									}
								}

								// error happened while loading, clean up and get out
								if (success == false)
								{
									// Undoes the add above so a failed still leaves no content
									// behind; the register step and the final change notification
									// are skipped.
									BackgroundContents.Remove(content);
									return null;
								}
							}
						}
					}
				}
			}

			// Autocreate registers to make the content show up in edit menu scrollers
			if (autoCreateRegisterIfMissing && regDataMap != null)
			{
				// A register whose LookupID already matches the content is rewritten under its own
				// Id to pick up the current name; otherwise a new register takes the Id from
				// GetFreeID.
				lock (_registerDataMapLock)
				{
					SortedCollection<Register> regs = regDataMap.GetRegisterList(RegTypes.BGContent);
					Register exists = regs?.FirstOrDefault(reg => reg.LookupID == content.Id);
					if (exists == null)
					{
						int freeId = regDataMap.GetFreeID(regs);
						regDataMap.SetRegister(RegTypes.BGContent, freeId, content.Id, content.Name);
					}
					else
					{
						regDataMap.SetRegister(RegTypes.BGContent, exists.Id, content.Id, content.Name);
					}
				}
			}

			PerformDataObjectChanged(DataTypes.BackgroundContent);

			return content.Id;
		}

		/// <summary>
		/// Returns false only when no content has this Id; otherwise the content and every
		/// BGContent register whose LookupID equals this Id are removed, and a change is announced.
		/// </summary>
		public bool RemoveBackgroundContent(int contentId)
		{
			BackgroundContent content = GetBackgroundContent(contentId);
			if (content != null)
			{
				// Stills are unloaded from every source on the content's pixel space before the
				// content is dropped; when BackgroundStillLoader is null no still is unloaded
				// and the content is still removed.
				if (content is BackgroundStill bgStill && hal is HalEVLEDEX evledex && evledex.BackgroundStillLoader != null)
				{
					foreach (BackgroundSource b in backgroundContents.OfType<BackgroundSource>().Where(bg => bg.PixelSpaceID == content.PixelSpaceID))
					{
						evledex.BackgroundStillLoader.RemoveStill(b, bgStill);
					}
				}
				BackgroundContents.Remove(contentId);
				// Same lock as the register update in SetBackgroundContent, so these two methods
				// never change the map at the same time.
				lock (_registerDataMapLock)
				{
					regDataMap.RemoveRegistersByLookupID(RegTypes.BGContent, contentId);
				}
				PerformDataObjectChanged(DataTypes.BackgroundContent);
				return true;
			}

			return false;
		}

		internal void GenerateDefaultOCClockCleanerTable()
		{
		}
		#endregion

		#region Private Members

		/// <summary>
		/// Get-only access to the FrameGuid
		/// </summary>
		/// <returns>FrameGuid</returns>
		private Guid GetFrameGuid()
		{
			// Check to see if the FrameGuid exists; if so, save it if it is not in the settings file already
			if (_systemSettings.FrameGuid.IsEmpty() && Constants.IsEmbeddedPlatform && File.Exists("/mnt/db0/system.conf"))
			{
				try
				{
					// The file is read only while no FrameGuid is stored; saving the parsed
					// node_id lets later calls return the stored value without reading the file. A
					// value that does not parse as a Guid is ignored, and the empty FrameGuid is
					// returned.
					VariablesFileReader reader = new VariablesFileReader("/mnt/db0/system.conf");
					Guid guid;
					if (Guid.TryParse(reader["node_id"], out guid))
					{
						this._systemSettings.FrameGuid = guid;
						this._systemSettings.Save();
					}
				}
				catch (Exception ex)
				{
					this.Log.Warn("Exception in GetFrameGuid: " + ex.Message);
				}
			}
			return this._systemSettings.FrameGuid;
		}
		#endregion
		#region User and Input EDIDs

		// .NET 10 has no remoting leases (MarshalByRefObject.GetLifetimeService throws
		// PlatformNotSupportedException): null is the lease that never expires.
		object ISystemManager.GetLifetimeService()
		{
			return null;
		}

		object ISystemManager.InitializeLifetimeService()
		{
			return null;
		}

		public event EventHandler UserEdidsChanged;

		public event EventHandler InputEdidsChanged;

		/// <summary>
		/// Flag match: an EDID is returned when its Usage shares any bit with types. For example,
		/// types Default returns EDIDs marked Default alone or Default with other flags. The query
		/// is lazy, so it reflects _edids at the time it is enumerated.
		/// </summary>
		public IEnumerable<EdidData> GetEdids(EdidUsage types)
		{
			return _edids.Where(edid => (edid.Usage & types) > 0);
		}

		public EdidData GetEdid(int edidId)
		{
			return _edids[edidId];
		}

		/// <summary>
		/// Ids 0 and 1 are tried first for HDMI and DisplayPort, falling back to the FactoryEdids
		/// values; any other connector logs a warning and yields null.
		/// </summary>
		protected EdidData GetFactoryDefaultEdid(ConnectorType connector)
		{
			switch (connector)
			{
				case ConnectorType.HDMI:
					return GetEdid(0) ?? FactoryEdids.DigitalEdidHDMI;
				case ConnectorType.DisplayPort:
					return GetEdid(1) ?? FactoryEdids.DigitalEdidDisplayPort;
			}
			Log.Warn($"No factory EDID found for connector {connector}. Returning null.");
			return null;
		}

		/// <summary>
		/// Inputs whose hardware returns no EDID are left out. Keys are input Ids, which must be
		/// unique because Dictionary.Add throws on a duplicate key.
		/// </summary>
		public IDictionary<int, EdidData> GetInputEdids()
		{
			var result = new Dictionary<int, EdidData>();
			foreach (InputBase input in hal.Inputs)
			{
				EdidData edid = input.ReadEdidData();
				if (edid != null)
				{
					result.Add(input.Id, edid);
				}
			}
			return result;
		}

		public Dictionary<int, ConnectorType> GetInputConnectorTypes()
		{
			var result = new Dictionary<int, ConnectorType>();
			foreach (InputBase input in hal.Inputs)
			{
				result.Add(input.Id, input.Connector);
			}
			return result;
		}

		public Dictionary<int, ConnectorType> GetOutputConnectorTypes()
		{
			var result = new Dictionary<int, ConnectorType>();
			foreach (OutputBase output in hal.Outputs)
			{
				// Outputs with no Config map to ConnectorType.Unknown.
				result.Add(output.Id, output.Config?.Connector ?? ConnectorType.Unknown);
			}
			return result;
		}

		public (int edidId, SetEdidResult result) AddEdid(EdidData edid)
		{
			// Id -1 marks the EDID as new for SetEdid. The returned Id is whatever the EDID
			// carries afterwards, and it stays -1 when SetEdid refuses a factory EDID.
			edid.Id = -1;
			SetEdidResult result = SetEdid(edid);
			return (edid.Id, result);
		}

		public SetEdidResult SetEdid(EdidData edid)
		{
			if (edid == null) return SetEdidResult.InvalidEdidData;
			// Any EDID carrying the FactoryDefault flag is refused before _edids changes.
			if ((edid.Usage & EdidUsage.FactoryDefault) > 0)
			{
				Log.Warn("Cannot remove factory EDID {0}", edid.Name);
				return SetEdidResult.UnableToWriteFactoryEdid;
			}
			// Taken before the add, because only an EDID that already had an Id can already be
			// applied to an input and so need the input notification below.
			var isNewEdid = edid.Id == -1;
			_edids.Add(edid);
			OnUserEdidsChanged();
			// If the edid is not new, check to see if its id is already mapped to an input 
			if (!isNewEdid && hal.Inputs.Any(input => input.Edid?.Id == edid.Id)) OnInputEdidsChanged();
			return SetEdidResult.Success;
		}

		private bool RemoveEdids(EdidUsage types = EdidUsage.Default)
		{
			// Ids are copied into a list first so RemoveEdid can change _edids without disturbing
			// this enumeration. Every match is attempted; one failure makes the result false but
			// does not stop the rest.
			var edidIds = _edids
				.Where(edid => (edid.Usage & types) > 0)
				.Select(edid => edid.Id)
				.ToList();
			bool success = true;
			foreach (var edidId in edidIds)
			{
				if (!RemoveEdid(edidId))
				{
					Log.Warn($"Failed to remove EDID with ID {edidId}.");
					success = false;
				}
			}
			return success;
		}

		public bool RemoveEdid(int edidId)
		{
			var edid = _edids[edidId];
			// A null lookup counts as already removed and returns true.
			if (edid == null) return true; // Already removed

			if ((edid.Usage & EdidUsage.FactoryDefault) > 0)
			{
				Log.Warn("Cannot remove factory EDID " + edid.Name);
				return false;
			}

			// Every input whose current hardware EDID has this Id is rewritten with the factory
			// EDID for its connector. A missing factory EDID or a failed write returns false, and
			// the EDID stays in _edids.
			foreach (var input in hal.Inputs)
			{
				var currentEdid = GetInputEdid(input.Id);
				if (currentEdid != null && currentEdid.Id == edidId)
				{
					var factoryEdid = FactoryEdids.GetFactoryEdidForConnector(input.Connector);
					if (factoryEdid == null)
					{
						Log.Warn($"No factory EDID found for connector {input.Connector} on input {input.Id}. Cannot reset to default.");
						return false;
					}

					Log.Info($"Resetting input {input.Id} to default EDID before removing EDID ID {edid.Id} ({edid.Name})");
					var resetResult = input.WriteEdidData(factoryEdid);
					if (resetResult != SetEdidResult.Success)
					{
						Log.Warn($"Failed to reset input {input.Id} to factory EDID {factoryEdid.Name}. Cannot remove EDID ID {edid.Id} ({edid.Name}): {resetResult}");
						return false;
					}
				}
			}
			// Reached only after every input that used this EDID has been reset.
			_edids.Remove(edidId);
			OnUserEdidsChanged();
			return true;
		}

		public SetEdidResult ApplyEdid(int edidId, params int[] inputIDs)
		{
			// All writes run before the mapping changes, and the first missing input or failed
			// write returns at once. As a result, _inputIdToEdidIdMappings and InputEdidsChanged
			// are updated only when every listed input took the EDID. For example, with inputs 2
			// and 5 where 5 fails, input 5's result is returned and neither input is mapped.
			if (inputIDs == null || inputIDs.Length == 0) return SetEdidResult.InvalidEdidData;
			var edid = GetEdid(edidId);
			if (edid == null) return SetEdidResult.InvalidEdidData;
			foreach (var inputID in inputIDs)
			{
				var input = hal.Inputs[inputID];
				if (input == null)
				{
					Log.Warn($"Input ID {inputID} does not exist. Cannot apply EDID {edid.Id} ({edid.Name}).");
					return SetEdidResult.ExecutionError;
				}
				var result = input.WriteEdidData(edid);
				if (result != SetEdidResult.Success)
				{
					Log.Warn($"Failed to apply EDID {edid.Id} ({edid.Name}) to input {inputID}: {result}");
					return result;
				}
			}
			// Update the input-EDID mapping
			foreach (var inputID in inputIDs)
			{
				_inputIdToEdidIdMappings[inputID] = edidId;
			}
			OnInputEdidsChanged();
			return SetEdidResult.Success;
		}

		public EdidData GetInputEdid(int inputID)
		{
			// Reads the EDID back from hardware rather than from _inputIdToEdidIdMappings; the
			// result is null when hal.Inputs yields no input for the Id.
			return hal.Inputs[inputID]?.ReadEdidData();
		}

		public EdidData GetOutputEdid(int outputID)
		{
			OutputBase output = GetHardwareOutput(outputID);
			if (output == null)
			{
				Log.Warn($"Output ID {outputID} does not exist. Cannot retrieve EDID.");
				return null;
			}
			return output.ReadEdidData();
		}

		private void OnUserEdidsChanged()
		{
			// Both notifiers stay silent while SuppressDataObjectChanged is set.
			if (SuppressDataObjectChanged) return;
			UserEdidsChanged?.FireEvent(this, EventArgs.Empty);
		}

		private void OnInputEdidsChanged()
		{
			if (SuppressDataObjectChanged) return;
			InputEdidsChanged?.FireEvent(this, EventArgs.Empty);
		}
		#endregion
		/// <summary>
		/// Static, so a single lock object is shared by every SystemMgr instance.
		/// </summary>
		private static readonly Object timeChangeLock = new Object();

		#region Multiviewer output helpers
		/// <summary>
		/// A negative port id means no output port is assigned.
		/// </summary>
		/// <summary>
		/// The first layer of the frame a router's control level names (layer ids run on across frames).
		/// </summary>
		private int GetLayerIDFromControlLevel(int controlLevel)
			=> hal.Layers.Where(l => l.FrameID == controlLevel).Select(l => l.Id).DefaultIfEmpty(0).Min();

		/// <summary>
		/// For example, OutputPortId -1 gives false and 0 gives true.
		/// </summary>
		internal static bool IsOutputPortAssigned(FENVAVEL.Data.Multiviewer.MultiviewerConfigData data) => data.OutputPortId > -1;

		/// <summary>
		/// True when at least one output sits at the config's frame and port and that output's
		/// configured mode is a multiviewer mode.
		/// </summary>
		internal static bool HasMultiviewerOutput(FENVAVEL.Data.Multiviewer.MultiviewerConfigData config, IEnumerable<OutputBase> outputs)
			=> outputs.Any(output => IsOutputOfConfig(config, output) && IsMultiviewerOutput(output));

		internal static bool IsOutputOfConfig(FENVAVEL.Data.Multiviewer.MultiviewerConfigData config, OutputBase output)
			=> output.FrameID == config.FrameId && output.PortID == config.OutputPortId;

		internal static bool IsMultiviewerOutput(OutputBase output) => IsMultiviewerConfig(output.Config);

		internal static bool IsMultiviewerConfig(OutputConfig outputConfig) => outputConfig.Mode.IsMultiviewer();
		#endregion
	}
}
