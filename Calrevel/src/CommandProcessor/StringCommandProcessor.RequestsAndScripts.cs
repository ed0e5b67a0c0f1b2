/*
 * Handlers that carry out text commands. Each one splits the command on cmdDelimiter into at most
 * MAX_VALUES_IN_COMMAND_STRING parts, with part 0 as the command name and the arguments after it.
 * A handler checks its arguments, calls into sys, writes any reply to responseData, and returns a
 * StringCommandError code. Most of them catch exceptions, log them and return Execution. Layer
 * numbers from the wire are shifted by LayerIdOffset before they reach sys. rsc and asc record
 * lastScriptID/lastCueID, which scr reads back to answer without scanning layers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FENVAVEL;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using Calrevel.CommandKeys;
using Calrevel.Common;
using Calrevel.Elements;
using Calrevel.Net;
using Calrevel.SystemManager;
using FENVAVEL.Sys;
using System.IO.Ports;
using File = System.IO.File;

namespace Calrevel.CommandProcessor
{
	public partial class StringCommandProcessor : StringCommandProcessorBase
	{
		#region Private Methods

		/// <summary>
		/// Returns a page of register IDs and names for a register type: lookup ID, then optional
		/// channel, start index, item limit and per-name length limit. The reply is the emitted
		/// count followed by delimiter-prefixed id/name pairs. For example, startIndex 2 and
		/// maxItems 3 over ten registers emit positions 2 to 4, giving
		/// "3&lt;d&gt;id&lt;d&gt;name&lt;d&gt;id&lt;d&gt;name&lt;d&gt;id&lt;d&gt;name".
		/// </summary>
		private StringCommandError rrl_Handler(string cmd, ref string responseData)
		{
			try
			{
				// With a count limit on Split, the final part keeps any further delimiters, so
				// extra trailing text stays in the last argument.
				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 2)
					return StringCommandError.ArgCount;

				int lookupID;

				if (!int.TryParse(cmdParts[1], out lookupID))
					return StringCommandError.ArgValue;

				// These defaults apply when the optional arguments are absent; int.MaxValue means
				// no limit on items or name length.
				int channel = -1;
				int startIndex = 0;
				int maxItems = int.MaxValue;
				int maxLen = int.MaxValue;

				if (cmdParts.Length > 2)
				{
					if (!int.TryParse(cmdParts[2], out channel))
						return StringCommandError.ArgValue;
				}

				if (cmdParts.Length > 3)
				{
					if (!int.TryParse(cmdParts[3], out startIndex))
						return StringCommandError.ArgValue;
				}

				if (cmdParts.Length > 4)
				{
					if (!int.TryParse(cmdParts[4], out maxItems))
						return StringCommandError.ArgValue;
				}

				if (cmdParts.Length > 5)
				{
					if (!int.TryParse(cmdParts[5], out maxLen))
						return StringCommandError.ArgValue;
				}

				// Still is only a placeholder; getRegTypeByLookupID overwrites it on success and
				// returns false for unknown lookup IDs.
				RegTypes type = RegTypes.Still;

				if (!getRegTypeByLookupID(lookupID, ref type))
				    return StringCommandError.ArgValue;

				SortedCollection<Register> regList = sys.GetRegisterList(type, channel);

				if (regList == null)
					return StringCommandError.ArgValue;

				StringBuilder resp = new StringBuilder();

				int count = 0;

				for (int i = 0; i < regList.Count; i++)
				{
					// startIndex counts positions in the sorted list, null entries included, not
					// emitted items.
					if (i < startIndex)
						continue;

					// A maxItems of 0 produces a reply of just "0".
					if (count >= maxItems)
						break;

					// The i-th key is read first and the register is then fetched by that key, so
					// the output follows the collection's key order.
					int id = regList.Keys[i];

					Register reg = regList[id];

					// Null registers are skipped without using up maxItems.
					if (reg == null)
						continue;

					resp.Append(cmdDelimiter[0]);
					resp.Append(id);
					resp.Append(cmdDelimiter[0]);
					resp.Append(stringEncode(reg.Name, maxLen));

					count++;
				}

				// The count is known only after the loop, so it is prefixed here; each entry
				// already starts with a delimiter, which separates it from the count.
				resp.Insert(0, count.ToString());

				responseData = resp.ToString();

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception in rrl_Handler: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Returns only the number of registers for a lookup ID and optional channel, using the
		/// same lookup as rrl. This value is Count, which includes null entries that rrl would
		/// skip.
		/// </summary>
		private StringCommandError rrc_Handler(string cmd, ref string responseData)
		{
			try
			{
				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 2)
					return StringCommandError.ArgCount;

				int lookupID;

				if (!int.TryParse(cmdParts[1], out lookupID))
					return StringCommandError.ArgValue;

				int channel = -1;

				if (cmdParts.Length > 2)
				{
					int channelValue;

					if (!int.TryParse(cmdParts[2], out channelValue))
						return StringCommandError.ArgValue;

					channel = channelValue;
				}

				RegTypes type = RegTypes.Still;

				if (!getRegTypeByLookupID(lookupID, ref type))
				    return StringCommandError.ArgValue;

				SortedCollection<Register> regList = sys.GetRegisterList(type, channel);

				if (regList == null)
					return StringCommandError.ArgValue;

				responseData = regList.Count.ToString();

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception in rrc_Handler: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Reports the current cue of a script. An optional "R" third argument makes the number go
		/// through getScriptID first, and a result of -1 rejects the command. A match with the cue
		/// recorded by rsc/asc is answered from that cache. Otherwise the first program layer whose
		/// LastScript matches and that has a LastElement gives the cue. If nothing matches, the
		/// reply is "-1" with Success.
		/// </summary>
		private StringCommandError scr_Handler(string cmd, ref string responseData)
		{
			try
			{
				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 2)
					return StringCommandError.ArgCount;

				int scriptID;

				if (!int.TryParse(cmdParts[1], out scriptID))
					return StringCommandError.ArgValue;

				if (cmdParts.Length > 2)
				{
					// The true argument makes the comparison case-insensitive, so "r" and "R" both
					// select this path.
					if (string.Compare(cmdParts[2], "R", true) == 0)
					{
						scriptID = getScriptID(scriptID);

						if (scriptID == -1)
						{
							return StringCommandError.ArgValue;
						}
					}
				}

				int cueID = -1;

				// The cache from the last rsc/asc call wins over the layer state, even if a layer
				// has moved on since.
				if (scriptID == lastScriptID)
				{
					cueID = lastCueID;
				}
				else
				{
					int layerCount = sys.GetLayerCount();

					for (int i = 0; i < layerCount; i++)
					{
						LayerBase layer = sys.GetLayer(MixerBus.Program, i);

						if (layer != null)
						{
							var lastElement = layer.LastElement;

							if (lastElement != null)
							{
								if (layer.LastScript == scriptID)
								{
									// LastCueOffset is treated as 1-based; StartCue 10 with
									// LastCueOffset 3 gives cue 12.
									cueID = lastElement.StartCue + (layer.LastCueOffset - 1);
									break;
								}
							}
						}
					}
				}

				responseData = cueID.ToString();
				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception processing SCR command: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Replies with an aspect ratio for a decoded argument that names either a source or a
		/// layer number.
		/// </summary>
		private StringCommandError rar_handler(string cmd, ref string responseData)
		{
			// Split and the argument count check sit outside the try, so an exception here is not
			// turned into Execution.
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length < 2)
				return StringCommandError.ArgCount;

			try
			{
				// See if we're dealing with a source or layer

				string srcIDorLayerString = stringDecode(cmdParts[1]);
				InputConfig inputConfig = null;

				// The name is tried as a source first; only when no source matches is it treated
				// as a layer number.
				Source srcFile = sys.GetSource(srcIDorLayerString);

				if (srcFile != null)
				{
					// An InputConfigID of -1 means the source has no input config of its own, so
					// the config comes from the first program layer currently playing it.
					if (srcFile.InputConfigID != -1)
					{
						inputConfig = sys.GetInputConfig(srcFile.InputConfigID);
					}
					else
					{
						int count = sys.GetLayerCount();

						for (int i = 0; i < count; i++)
						{
							LayerBase l = sys.GetLayer(MixerBus.Program, i);

							if (l != null && l.CurrentSource == srcIDorLayerString)
							{
								inputConfig = sys.GetInputConfigFromLayer(MixerBus.Program, i);
								break;
							}
						}
					}
				}
				else if (isNumeric(srcIDorLayerString))
				{
					int layerID;

					// If TryParse fails, inputConfig stays null and the command returns ArgValue
					// below.
					if (int.TryParse(srcIDorLayerString, out layerID))
						inputConfig = sys.GetInputConfigFromLayer(MixerBus.Program, layerID + LayerIdOffset);
				}

				if (inputConfig == null)
				{
					TraceQueue.Warn(this, "Unable to find input configuration for specified source or layer: " + srcIDorLayerString);
					return StringCommandError.ArgValue;
				}

				// Three decimals are written, so 1.7777 becomes "1.778".
				responseData = string.Format("{0:0.000}", inputConfig.AspectRatio);

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception processing Request Aspect Ratio command: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Assigns layers to a pixel space: pixel space ID, a show flag ("1" shows), then one or
		/// more layer numbers.
		/// </summary>
		private StringCommandError lap_Handler(string cmd, ref string responseData)
		{
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length < 4)
				return StringCommandError.ArgCount;

			try
			{
				// int.Parse throws on bad input, so malformed numbers end in Execution rather than
				// ArgValue.
				int pixelSpaceID = int.Parse(cmdParts[1]);
				bool showLayers = int.Parse(cmdParts[2]) == 1;

				for (int i = 3; i < cmdParts.Length; i++)
				{
					int layerID = int.Parse(cmdParts[i]) + LayerIdOffset;

					// Layer numbers that match no layer are skipped silently, and the command
					// still succeeds.
					LayerBase layer = sys.GetLayer(MixerBus.Program, layerID);
					
					if (layer != null)
					{
						if (showLayers)
						{
							// Showing goes through LiveShowLayer with the layer's current
							// keyframe.
							sys.LiveShowLayer(MixerBus.Program, layerID, pixelSpaceID, sys.GetKeyFrameFromLayer(MixerBus.Program, layerID), false, false);
						}
						else
						{
							// Hiding sets visibility off before the assignment, so the layer moves
							// without being displayed.
							layer.IsVisible = false;
							sys.AssignLayerToPixelSpace(layerID, pixelSpaceID);
						}
					}
				}

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception processing Layer Assign PixelSpace external command: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Takes no arguments and hands off to processSave; its result is returned as is.
		/// </summary>
		private StringCommandError sav_Handler(string cmd, ref string responseData)
		{
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length == 0)
				return StringCommandError.ArgCount;

			return processSave();
		}

		/// <summary>
		/// Runs a cue of a script: script ID, cue ID, and an optional "R" that resolves the script
		/// number through getScriptID.
		/// </summary>
		private StringCommandError rsc_Handler(string cmd, ref string responseData)
		{
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length == 0)
				return StringCommandError.ArgCount;

			try
			{
				if (cmdParts.Length < 3)
				{
					TraceQueue.Error(this, "Not enough Args ");
					return StringCommandError.ArgCount;
				}

				int scriptID;

				if (!int.TryParse(cmdParts[1], out scriptID))
					return StringCommandError.ArgValue;

				int cueID;

				if (!int.TryParse(cmdParts[2], out cueID))
					return StringCommandError.ArgValue;

				if (cmdParts.Length > 3)
				{
					if (string.Compare(cmdParts[3], "R", true) == 0)
					{
						scriptID = getScriptID(scriptID);

						if (scriptID == -1)
						{
							return StringCommandError.ArgValue;
						}
					}
				}

				// The script and its cue data are both checked before any state changes, so an
				// invalid cue leaves the scr cache untouched.
				ScriptFile script = sys.GetScriptFile(scriptID);

				if (script == null)
					return StringCommandError.ArgValue;

				if (script.GetCueData(cueID) == null)
					return StringCommandError.ArgValue;

				// The cache is written before RunScript, so scr reports this cue even if the run
				// then throws.
				lastScriptID = scriptID;
				lastCueID = cueID;

				sys.RunScript(scriptID, cueID);

				return StringCommandError.Success;
			}
			catch (Exception ex)
            {
				TraceQueue.Warn(this, "Exception in rsc Handler: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Steps from the ScriptManager's last script cue by an optional offset (default 1) and
		/// runs that cue. For example, last cue 5 and argument -1 run cue 4.
		/// </summary>
		private StringCommandError asc_Handler(string cmd, ref string responseData)
		{
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length == 0)
				return StringCommandError.ArgCount;

			try
			{
				int newCueOffset = 1;

				if (cmdParts.Length > 1)
				{
					if (!int.TryParse(cmdParts[1], out newCueOffset))
						return StringCommandError.ArgValue;
				}

				// This uses ScriptManager's record rather than lastScriptID/lastCueID, so cues
				// started by other paths count as the starting point.
				int cueID = sys.ScriptManager.LastScriptCue + newCueOffset;

				int scriptID = sys.ScriptManager.LastScriptID;

				ScriptFile script = sys.GetScriptFile(scriptID);

				// A missing script or cue returns Execution, not ArgValue, because no argument
				// named them directly.
				if (script == null)
					return StringCommandError.Execution;

				if (script.GetCueData(cueID) == null)
					return StringCommandError.Execution;

				lastScriptID = scriptID;
				lastCueID = cueID;

				sys.RunScript(scriptID, cueID);

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception in asc Handler: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Takes only an optional name length limit. The reply is built from the fixed values
		/// below, so it does not depend on system state.
		/// </summary>
		private StringCommandError rps_Handler(string cmd, ref string responseData)
		{
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length == 0)
				return StringCommandError.ArgCount;

			try
			{
				int maxLen = int.MaxValue;
				int scriptID = 0;
				string elementName = string.Empty;

				if (cmdParts.Length > 1)
				{
					if (!int.TryParse(cmdParts[1], out maxLen))
						return StringCommandError.ArgValue;
				}

				// The reply is the script value and the encoded name, separated by a space rather
				// than cmdDelimiter.
				responseData = string.Format("{0} {1}", scriptID, stringEncode(elementName, maxLen));

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception getting DataIOProcessor progress: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Reports the source playing on a layer, with the ID of the Source register whose Name
		/// matches it.
		/// </summary>
		private StringCommandError rls_Handler(string cmd, ref string responseData)
		{
			try
			{
				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 2)
					return StringCommandError.ArgCount;

				int layerID;

				if (!int.TryParse(cmdParts[1], out layerID))
					return StringCommandError.ArgValue;

				layerID += LayerIdOffset;

				LayerBase layer = sys.GetLayer(MixerBus.Program, layerID);

				if (layer == null)
					return StringCommandError.ArgValue;

				string sourceFile = layer.CurrentSource;

				// A layer with no current source gives Empty rather than an error.
				if (string.IsNullOrEmpty(sourceFile))
					return StringCommandError.Empty;

				int srcID = -1;

				SortedCollection<Register> list = sys.GetRegisterList(RegTypes.Source);

				foreach (Register reg in list)
				{
					// string.Compare with two arguments is case-sensitive, so names differing only
					// in case do not match and srcID stays -1.
					if (reg != null && string.Compare(sourceFile, reg.Name) == 0)
					{
						srcID = reg.Id;
						break;
					}
				}

				// The reply is the encoded source name, a delimiter, then the register ID, or -1
				// if no register matched.
				responseData = string.Format("{0}{1}{2}", stringEncode(sourceFile, int.MaxValue), cmdDelimiter[0], srcID);

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Info(this, "Exception processing RLS command: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Returns a layer's keyframe settings and on-screen rectangle as 34 delimited fields, each
		/// followed by the delimiter, including the last.
		/// </summary>
		private StringCommandError rlk_Handler(string cmd, ref string responseData)
		{
			try
			{
				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 2)
					return StringCommandError.ArgCount;

				int layerID;

				if (!int.TryParse(cmdParts[1], out layerID))
					return StringCommandError.ArgValue;

				layerID += LayerIdOffset;

				bool normalize = false;

				// ToLower makes "n" and "normalize" case-insensitive; any other third argument
				// leaves normalization off.
				if (cmdParts.Length > 2 && (cmdParts[2].ToLower() == "n" || cmdParts[2].ToLower() == "normalize"))
					normalize = true;

				LayerBase layer = sys.GetLayer(MixerBus.Program, layerID);

				if (layer == null)
					return StringCommandError.ArgValue;

				KeyFrame keyFrame = layer.KeyFrame;

				if (keyFrame == null)
					return StringCommandError.ArgValue;

				RectangleI r = layer.GetAbsoluteRectangle();

				// Normalization applies only to layers on a preview pixel space that has a program
				// counterpart. In other cases the layer's own absolute rectangle is reported.
				if (normalize && layer.PixelSpace?.IsPreview == true)
				{
					PixelSpace programPixelSpace = sys.GetProgramPixelSpace(layer.PixelSpace.Id);

					if (programPixelSpace != null)
					{
						// The copy keeps the preview position but takes the program width and
						// height and the Program bus, so the rectangle is computed as if the layer
						// sat in the program space.
						PixelSpace normalizedPixelSpace = new PixelSpace(layer.PixelSpace)
						{
							Bus = MixerBus.Program,
							Rect = new RectangleI
							{
								X = layer.PixelSpace.Rect.X,
								Y = layer.PixelSpace.Rect.Y,
								Width = programPixelSpace.Rect.Width,
								Height = programPixelSpace.Rect.Height
							}
						};

						// A throwaway layer (ID -1) gets the same pixel space, keyframe, input
						// config and aspect ratio, so only its rectangle is read and the real
						// layer is left unchanged.
						LayerBase normalizedLayer = new LayerBase(-1);

						normalizedLayer.ApplyPixelSpace(normalizedPixelSpace);
						normalizedLayer.ApplyKeyFrame(layer.KeyFrame);
						normalizedLayer.ApplyInputConfig(layer.InputConfig);
						normalizedLayer.AspectRatio = layer.AspectRatio;

						r = normalizedLayer.GetAbsoluteRectangle();
					}
				}

				// Convert boolean border soft flags to a single byte
				byte borderSoftByte = 0;
				// One bit per edge: top 1, bottom 2, left 4, right 8, so soft top and right give
				// 9.
				if (keyFrame.BorderOutsideSoftTop) borderSoftByte |= 1;
				if (keyFrame.BorderOutsideSoftBottom) borderSoftByte |= 2;
				if (keyFrame.BorderOutsideSoftLeft) borderSoftByte |= 4;
				if (keyFrame.BorderOutsideSoftRight) borderSoftByte |= 8;

				// Convert clone mode to byte
				byte cloneByte = 0;

				// Clone modes not listed here give 0, the same code as Off.
				if (keyFrame.CloneMode == CloneMode.Off)
					cloneByte = 0;
				else if (keyFrame.CloneMode == CloneMode.Offset)
					cloneByte = 1;
				else if (keyFrame.CloneMode == CloneMode.Mirror)
					cloneByte = 2;

				// Convert crop anchor type to byte
				byte cropAnchorByte = 0;

				// Crop anchors not listed here give 0, the same code as InputCenter.
				if (keyFrame.CropAnchor == CropAnchorTypes.InputCenter)
					cropAnchorByte = 0;
				else if (keyFrame.CropAnchor == CropAnchorTypes.WindowCenter)
					cropAnchorByte = 1;

				char delimChar = cmdDelimiter[0];

				StringBuilder resp = new StringBuilder();

				resp.AppendFormat("{0}{1}", keyFrame.HPos, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.VPos, delimChar);
				resp.AppendFormat("{0}{1}", r.X, delimChar);
				resp.AppendFormat("{0}{1}", r.Y, delimChar);
				resp.AppendFormat("{0}{1}", r.Width, delimChar);
				resp.AppendFormat("{0}{1}", r.Height, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BorderThickness, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BorderRed, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BorderGreen, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BorderBlue, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BorderLumaOSLeft, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BorderLumaOSTop, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BorderInsideSoftness, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BorderOutsideSoftness, delimChar);
				resp.AppendFormat("{0}{1}", borderSoftByte, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.ShadowHOffset, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.ShadowVOffset, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.ShadowSize, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.ShadowSoftness, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.ShadowTransparency, delimChar);
				resp.AppendFormat("{0}{1}", cloneByte, delimChar);
				// The clone offsets are joined with commas into a single field, so their number
				// does not change the field count.
				resp.AppendFormat("{0}{1}", keyFrame.CloneOffsets.ToString(","), delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.LeftCrop, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.RightCrop, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.TopCrop, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.BottomCrop, delimChar);
				resp.AppendFormat("{0}{1}", cropAnchorByte, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.AspectRatioOffset, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.Zoom, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.PanH, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.PanV, delimChar);
				// A layer without a pixel space reports -1 here.
				resp.AppendFormat("{0}{1}", (layer.PixelSpace == null ? -1 : layer.PixelSpace.Id), delimChar);
				// Layer transparency is inverted into an opacity value, so 55 is reported as 200.
				// The keyframe's own transparency that follows is sent unchanged.
				resp.AppendFormat("{0}{1}", 255 - layer.Transparency, delimChar);
				resp.AppendFormat("{0}{1}", keyFrame.Transparency, delimChar);

				responseData = resp.ToString();

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Info(this, "Exception processing RLK command: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Sets a layer's clone mode and optional clone offsets: layer number, mode, then offsets.
		/// </summary>
		private StringCommandError lcc_Handler(string cmd, ref string responseData)
		{
			try
			{
				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 3)
					return StringCommandError.ArgCount;

				int layerID;

				if (!int.TryParse(cmdParts[1], out layerID))
					return StringCommandError.ArgValue;

				layerID += LayerIdOffset;

				// Enum.Parse takes a member name (case-sensitive) or a number. Anything else
				// throws, which ends in Execution.
				CloneMode cloneMode = (CloneMode)Enum.Parse(typeof(CloneMode), cmdParts[2]);

				List<float> cloneOffsets = new List<float>();

				// Offsets are read only in Offset mode; other modes keep the keyframe's current
				// offsets.
				if (cloneMode == CloneMode.Offset && cmdParts.Length > 3)
				{
					// A trailing "0" after at least two values marks the values as absolute
					// integer pixel offsets and is not itself an offset. A single "0" is read as
					// one relative offset of 0.
					if (cmdParts.Length > 4 && cmdParts[cmdParts.Length - 1] == "0")
					{
						// Convert from absolute to relative

						LayerBase layer = sys.GetLayer(MixerBus.Program, layerID);

						if (layer == null || layer.PixelSpace == null)
							return StringCommandError.ArgValue;

						// Absolute offsets are measured from the window center. With width 1920
						// and offset 100, the value passed is 1060 against width 1920.
						int wndWidth = layer.PixelSpace.Rect.Width;

						for (int i = 3; i < cmdParts.Length - 1; i++)
						{
							int absOffset;

							if (int.TryParse(cmdParts[i], out absOffset))
								cloneOffsets.Add(convertAbsoluteToRelative((wndWidth / 2.0f) + absOffset, wndWidth));
							else
								return StringCommandError.ArgValue;
						}
					}
					else
					{
						for (int i = 3; i < cmdParts.Length; i++)
						{
							float fVal;

							if (float.TryParse(cmdParts[i], out fVal))
								cloneOffsets.Add(fVal);
							else
								return StringCommandError.ArgValue;
						}
					}
				}

				// The keyframe is fetched only after all offsets parse, so a bad offset leaves the
				// layer unchanged.
				KeyFrame keyFrame = sys.GetKeyFrameFromLayer(MixerBus.Program, layerID);

				if (keyFrame == null)
					return StringCommandError.ArgValue;

				keyFrame.CloneMode = cloneMode;

				// Offsets are replaced only when some were given, so a mode change alone keeps the
				// old ones.
				if (cloneOffsets.Count > 0)
					keyFrame.SetCloneOffsets(cloneOffsets.ToArray());

				sys.ApplyKeyFrame(MixerBus.Program, layerID, keyFrame);

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Info(this, "Exception processing LCC command: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Replies with the layer number converted back to wire numbering, the input connector as
		/// an integer, and a connection status.
		/// </summary>
		private StringCommandError rcs_Handler(string cmd, ref string responseData)
		{
			try
			{
				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 2)
					return StringCommandError.ArgCount;

				int layerID;

				if (!int.TryParse(cmdParts[1], out layerID))
					return StringCommandError.ArgValue;

				layerID += LayerIdOffset;

				LayerBase layer = sys.GetLayer(MixerBus.Program, layerID);

				if (layer == null)
					return StringCommandError.ArgValue;

				InputConfig inputConfig = sys.GetInputConfigFromLayer(MixerBus.Program, layerID);

				if (inputConfig == null)
					return StringCommandError.ArgValue;

				// The status is fixed at Unknown, so its integer value is sent for every layer.
				var status = ConnectionStatus.Unknown;
				
				StringBuilder sb = new StringBuilder();

				sb.AppendFormat("{0} {1} {2}", layer.LayerID - LayerIdOffset, (int)inputConfig.Connector, (int)status);

				responseData = sb.ToString();

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Info(this, "Exception processing RIC command: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Deletes a command key register. The number is either a command key ID or, with an "r"
		/// third argument, the page/key composite itself.
		/// </summary>
		private StringCommandError dck_Handler(string cmd, ref string responseData)
		{
			try
			{
				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 2)
					return StringCommandError.ArgCount;

				int iKeyIdOrScriptId;

				if (!int.TryParse(cmdParts[1], out iKeyIdOrScriptId))
					return StringCommandError.ArgValue;
				

				// Without "r", the key is looked up and turned into 1000 * page + key ID, so page
				// 2 key 15 becomes 2015.
				if (cmdParts.Length < 3 || string.Compare(cmdParts[2], "r", true) != 0)
				{
					CommandKey key = sys.GetCommandKey(iKeyIdOrScriptId);

					if (key == null)
						return StringCommandError.ArgValue;

					iKeyIdOrScriptId = 1000 * key.Page + key.KeyID;
				}
				
				int key2Delete = iKeyIdOrScriptId;

				bool wasDeleted = sys.RemoveRegisterIDAndData(RegTypes.CmdKey, new int[] { key2Delete });
				
				// Records reports that no register was removed.
				return wasDeleted ? StringCommandError.Success : StringCommandError.Records;
			}
			catch (Exception ex)
			{
				TraceQueue.Info(this, "Exception processing DCK command: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Learns a command key from user flag, encoded page name, page/key composite, type code,
		/// and stop-running-cue flag.
		/// </summary>
		private StringCommandError lck_Handler(string cmd, ref string responseData)
		{
			try
			{
				// Get params

				string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

				if (cmdParts == null || cmdParts.Length < 6)
					return StringCommandError.ArgCount;

				bool isUserKey = cmdParts[1] == "1";
				string pageName = stringDecode(cmdParts[2]);
				// int.Parse throws on a bad composite, which ends in Execution.
				int pageKeyID = int.Parse(cmdParts[3]);
				// Type code 1 is cue, 2 is macro, and 3 is both; other codes set neither.
				bool isCueKey = cmdParts[4] == "1" || cmdParts[4] == "3";
				bool isMacroKey = cmdParts[4] == "2" || cmdParts[4] == "3";
				bool stopRunningCue = cmdParts[5] == "1";

				// This splits the composite used by dck, so 2015 gives page 2 and key 15.
				int pageID = pageKeyID / 1000;
				int keyID = pageKeyID % 1000;

				// isUserKey is passed negated, so "1" in the first argument gives false for that
				// parameter.
				CommandKey key = sys.LearnCommandKey(pageName, pageID, keyID, isCueKey, isMacroKey, !isUserKey, stopRunningCue);

				if (key == null)
					return StringCommandError.Execution;

				// See if we need to add a page to the identity lookup

				SortedList<int, string> pageList = sys.GetCommandKeyPages();

				// An unknown page gets a default 1-based name, so page 2 is named "Page 3".
				if (!pageList.ContainsKey(pageID))
					sys.SetCommandKeyPage(pageID, "Page " + (pageID + 1));

				// The reply is the new key's ID and its script ID, separated by a space.
				responseData = string.Format("{0} {1}", key.Id, key.ScriptID);

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Info(this, "Exception processing LCK command: " + ex.Message);

				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Lists pixel spaces as a count followed by delimiter-prefixed entries: ID, encoded
		/// display name, current and next background file names, rectangle, and a constant 0.
		/// </summary>
		private StringCommandError rpd_Handler(string cmd, ref string responseData)
		{
			try
			{
				StringBuilder resp = new StringBuilder();

				SortedCollection<PixelSpace> pixelSpaceList = sys.PixelSpaces;

				// The count comes from sys.PixelSpaces, while the entries come from
				// GetDrawingData().
				resp.Append(pixelSpaceList.Count);

				foreach (DrawingPixelSpace dpixelSpace in sys.GetDrawingData().PixelSpaces.Values)
				{
					resp.AppendFormat(
						"{0}{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}",
						cmdDelimiter[0],
						dpixelSpace.Id,
						stringEncode(dpixelSpace.DisplayName, int.MaxValue),
						stringEncode(Path.GetFileName(dpixelSpace.CurrentBackground), int.MaxValue),
						stringEncode(Path.GetFileName(dpixelSpace.NextBackground), int.MaxValue),
						dpixelSpace.Rect.X,
						dpixelSpace.Rect.Y,
						dpixelSpace.Rect.Width,
						dpixelSpace.Rect.Height,
                        0);
				}

				responseData = resp.ToString();

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception in RPD Handler: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Return Preview Mapping
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="responseData"></param>
		/// <returns></returns>
		private StringCommandError rpm_Handler(string cmd, ref string responseData)
		{
			// Each preview pixel space ID maps to a program pixel space ID; a pair is emitted only
			// when both spaces exist.
			try
			{
				StringBuilder resp = new StringBuilder();

				PreviewPixelSpaceList previewPixelSpaceList = sys.PreviewPixelSpaces;

				int count = 0;

				foreach (int previewId in previewPixelSpaceList.Keys)
				{
					int programId = previewPixelSpaceList[previewId];

					PixelSpace previewRect = sys.GetPixelSpace(previewId);
					PixelSpace programRect = sys.GetPixelSpace(programId);

					if (previewRect != null && programRect != null)
					{
						count++;

						// Each entry is preview ID, program ID and a constant 1.
						resp.AppendFormat("{0}{1}{0}{2}{0}{3}", cmdDelimiter[0], previewId, programId, 1);
					}
				}

				// The count covers only emitted pairs and is prefixed after the loop, as in rrl.
				resp.Insert(0, count);

				responseData = resp.ToString();

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception in RPM Handler: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Aligns layers: alignment type, iteration count, then one or more layer numbers.
		/// </summary>
		private StringCommandError lac_handler(string cmd, ref string responseData)
		{
			// Split and the count check sit outside the try, as in rar.
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length < 4)
				return StringCommandError.ArgCount;

			try
			{
				int alignType;

				if (!int.TryParse(cmdParts[1], out alignType))
					return StringCommandError.ArgValue;

				AlignmentEffect effect;

				// Only types present in alignmentEffectLookup are accepted.
				if (alignmentEffectLookup.ContainsKey(alignType))
					effect = alignmentEffectLookup[alignType];
				else
					return StringCommandError.ArgValue;

				int iterations;

				if (!int.TryParse(cmdParts[2], out iterations))
					return StringCommandError.ArgValue;

				// Zero or negative iteration counts are raised to 1, not rejected.
				if (iterations < 1)
					iterations = 1;

				List<int> layerIdList = new List<int>();

				for (int i = 3; i < cmdParts.Length; i++)
				{
					int layerID;

					// Any bad layer number rejects the whole command before any alignment is
					// applied.
					if (!int.TryParse(cmdParts[i], out layerID))
						return StringCommandError.ArgValue;

					layerIdList.Add(layerID + LayerIdOffset);
				}

				sys.ApplyLayerAlignment(new LayerAlignmentOptions(effect, layerIdList, false, iterations));

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception applying layer alignemnt: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Set Zoom/Pan Parameters
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="responseData"></param>
		/// <returns></returns>
		private StringCommandError zpa_handler(string cmd, ref string responseData)
		{
			// Arguments are mode, zoom, horizontal pan, vertical pan and layer number, so at least
			// six parts are needed.
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length < 6)
				return StringCommandError.ArgCount;

			try
			{
				// 0 = absolute
				// 1 = relative

				CommandRecallMode cmdRecalMode = cmdParts[1] == "0" ? CommandRecallMode.Absolute : CommandRecallMode.Relative;

				float zoom;

				// float.TryParse uses the current culture, so the decimal separator follows the
				// machine's settings.
				if (!float.TryParse(cmdParts[2], out zoom))
					return StringCommandError.ArgValue;

				int panH;

				if (!int.TryParse(cmdParts[3], out panH))
					return StringCommandError.ArgValue;

				int panV;

				if (!int.TryParse(cmdParts[4], out panV))
					return StringCommandError.ArgValue;

				int layerID;

				if (!int.TryParse(cmdParts[5], out layerID))
					return StringCommandError.ArgValue;

				layerID += LayerIdOffset;

				KeyFrame keyFrame = sys.GetKeyFrameFromLayer(MixerBus.Program, layerID);

				if (keyFrame == null)
					return StringCommandError.ArgValue;

				if (cmdRecalMode == CommandRecallMode.Absolute)
				{
					keyFrame.Zoom = zoom;
					keyFrame.PanH = panH;
					keyFrame.PanV = panV;
				}
				else
				{
					// Relative mode adds the deltas to the keyframe's current values before
					// clamping.
					keyFrame.Zoom += zoom;
					keyFrame.PanH += panH;
					keyFrame.PanV += panV;
				}

				// Limit adjustments
				if (keyFrame.Zoom < 0.0f) keyFrame.Zoom = 0.0f;
				if (keyFrame.Zoom > 20.0f) keyFrame.Zoom = 20.0f;
				if (keyFrame.PanH < -2048) keyFrame.PanH = -2048;
				if (keyFrame.PanH > 2048) keyFrame.PanH = 2048;
				if (keyFrame.PanV < -2048) keyFrame.PanV = -2048;
				if (keyFrame.PanV > 2048) keyFrame.PanV = 2048;

				sys.ApplyKeyFrame(MixerBus.Program, layerID, keyFrame, false);

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception in Zoom/Pan Adjust handler: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Load Still Image onto Output
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="responseData"></param>
		/// <returns></returns>
		private StringCommandError lso_Handler(string cmd, ref string responseData)
		{
			// Loads an image from the image folder onto a hardware output: encoded file name,
			// output ID, and any further numeric arguments.
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length < 3)
				return StringCommandError.ArgCount;

			try
			{
				// Every argument from the output ID onward must be numeric, even those not used
				// below.
				for (int i = 2; i < cmdParts.Length; i++)
					if (!isNumeric(cmdParts[i]))
						return StringCommandError.ArgValue;

				// Path.Combine returns the second path unchanged when it is rooted, so absolute
				// names are caught by the folder check below.
				string filePath = Path.Combine(Constants.ImageFolder, stringDecode(cmdParts[1]));

				// This rejects names that resolve outside the image folder, such as "..\x.png",
				// before the file system is checked.
				if (!isInsideFolder(Constants.ImageFolder, filePath))
					return StringCommandError.ArgValue;

				if (!File.Exists(filePath))
					return StringCommandError.ArgValue;

				int outputID;

				if (!int.TryParse(cmdParts[2], out outputID))
					return StringCommandError.ArgValue;

				OutputBase output = sys.GetHardwareOutput(outputID);

				if (output == null)
					return StringCommandError.ArgValue;

				sys.LoadStillOnOutput(outputID, filePath);

				return StringCommandError.Success;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, "Exception loading still to output: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Both paths are made full with Path.GetFullPath, which resolves ".." segments before the
		/// prefix test. A null or empty folder means the current directory.
		/// </summary>
		private static bool isInsideFolder(string folder, string path)
		{
			string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);

			// The trailing separator stops a sibling such as "Images2" from matching the prefix
			// "Images".
			if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
				baseFull += Path.DirectorySeparatorChar;

			string fullPath = Path.GetFullPath(path);

			// The match ignores case.
			return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Clear Still Image on Output
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="responseData"></param>
		/// <returns></returns>
		private StringCommandError cso_Handler(string cmd, ref string responseData)
		{
			// Clears the still on a hardware output after checking that the output exists.
			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length < 2)
				return StringCommandError.ArgCount;

			try
			{
				int outputID;

				if (!int.TryParse(cmdParts[1], out outputID))
					return StringCommandError.ArgValue;

				OutputBase output = sys.GetHardwareOutput(outputID);

				if (output == null)
					return StringCommandError.ArgValue;

				sys.ClearStillOnOutput(outputID);

				return StringCommandError.Success;
			}
			catch (Exception)
			{
				return StringCommandError.Execution;
			}
		}
		
		/// <summary>
		/// Execute System Setup Command
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="responseData"></param>
		/// <returns></returns>
		private StringCommandError essc_Handler(string cmd, ref string responseData)
		{
			// Runs a named system setup action. The result is collected in err and returned once
			// at the end.
			StringCommandError err;

			string[] cmdParts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			if (cmdParts == null || cmdParts.Length < 2)
				err = StringCommandError.ArgCount;
			else
			{
				var command = cmdParts[1];

				if (string.IsNullOrEmpty(command))
					err = StringCommandError.ArgValue;
				else
				{
					try
					{
						// Names are matched exactly and are case-sensitive; unknown names give
						// ArgValue.
						switch (command)
						{
							case "GenerateDefaultOCClockCleanerTable":
								// The table is generated on the thread pool, and Success is
								// returned at once. Failures inside the task are not reported
								// through this command.
								Task.Run(() => sys.GenerateDefaultOCClockCleanerTable());
								err = StringCommandError.Success;
								break;
							case "WakeupRequestIsReady":
								// _lock makes the check and set a single step, so only one caller
								// gets Success; later calls get Empty, since nothing here clears
								// the flag.
								lock (_lock)
								{
									if (!_wakeupRequestIsReady)
									{
										_wakeupRequestIsReady = true;
										err = StringCommandError.Success;
									}
									else
										err = StringCommandError.Empty;
								}
								break;
							default:
								err = StringCommandError.ArgValue;
								break;
						}
					}
					catch (Exception ex)
					{
						TraceQueue.Warn(this, $"{ex.GetType().Name} occurred while processing {cmdParts[0]} message request {command}: {ex.Message}");
						err = StringCommandError.Execution;
					}
				}
			}

			return err;
		}
		#endregion
	}
}
