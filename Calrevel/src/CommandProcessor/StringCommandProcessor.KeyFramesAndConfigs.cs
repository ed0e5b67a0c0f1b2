/*
 * Handles key frame, input, output, register, script, device, tiling and slide text commands by
 * reusing a few shared shapes. forEachKeyFrame and forEachInputConfig let a parse lambda read the
 * arguments once, then edit and apply the Program-bus object of every listed layer.
 * editLayerKeyFrame and editOutputConfig do the same for a single layer or output. setProperties
 * and getProperties set and report simple public members by name through reflection. Parse lambdas
 * write into locals that the edit lambdas capture, so all parsing must finish before any layer is
 * touched.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.Elements;
using Calrevel.Net;

namespace Calrevel.CommandProcessor
{
	/// <summary>
	/// The key frame, input, output, register, script, device, tiling and slide commands. Positions and
	/// sizes arrive as whole pixels and are turned into the key frame's -1..1 units against the
	/// layer's pixel space, as LCC and the layer alignment do.
	/// </summary>
	public partial class StringCommandProcessor
	{
		/// <summary>Runs action on each layer's key frame, then applies it.</summary>
		private StringCommandError forEachKeyFrame(string cmd, int minCount, int start, Func<string[], bool> parseArgs, Action<LayerBase, KeyFrame> action)
		{
			// Each layer id handed back by forEachLayer goes through editKeyFrame, which fetches,
			// edits and applies the key frame.
			return forEachLayer(cmd, minCount, start, parseArgs, layerID => editKeyFrame(layerID, action));
		}

		/// <summary>
		/// Works on the Program bus only. A missing layer or key frame skips that layer without
		/// error, so one unknown id in a list does not fail the whole command.
		/// </summary>
		private void editKeyFrame(int layerID, Action<LayerBase, KeyFrame> action)
		{
			LayerBase layer = sys.GetLayer(MixerBus.Program, layerID);
			KeyFrame kf = sys.GetKeyFrameFromLayer(MixerBus.Program, layerID);
			if (layer == null || kf == null)
				return;
			action(layer, kf);
			// The edited key frame only takes effect once ApplyKeyFrame is called with it.
			sys.ApplyKeyFrame(MixerBus.Program, layerID, kf);
		}

		/// <summary>
		/// "&lt;cmd&gt; &lt;layer&gt; &lt;value&gt; [value]...": all whole numbers; action gets them from index 0 (the layer).
		/// </summary>
		private StringCommandError editLayerKeyFrame(string cmd, Action<int[], KeyFrame> action)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			// Needs the command word, the layer and at least one value.
			if (toks.Length < 3)
				return StringCommandError.ArgCount;
			// Every token after the command word is parsed as an integer, so v[0] is the client
			// layer and the values start at v[1]. For example, "KBD 2 5" gives v = {2, 5}.
			int[] v = new int[toks.Length - 1];
			for (int i = 1; i < toks.Length; i++)
				if (!int.TryParse(toks[i], out v[i - 1]))
					return StringCommandError.ArgValue;
			// The layer is checked here because editKeyFrame alone would skip a missing layer and
			// let the command report Success.
			if (sys.GetLayer(MixerBus.Program, v[0] + LayerIdOffset) == null)
				return StringCommandError.ArgValue;
			try
			{
				editKeyFrame(v[0] + LayerIdOffset, (layer, kf) => action(v, kf));
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		/// <summary>Runs action on each layer's input config, then applies it.</summary>
		private StringCommandError forEachInputConfig(string cmd, int minCount, int start, Func<string[], bool> parseArgs, Action<InputConfig> action)
		{
			// Same scheme as forEachKeyFrame, applied to the layer's input config. A layer with no
			// input config is skipped.
			return forEachLayer(cmd, minCount, start, parseArgs, layerID =>
			{
				InputConfig ic = sys.GetInputConfigFromLayer(MixerBus.Program, layerID);
				if (ic == null)
					return;
				action(ic);
				sys.ApplyInputConfig(MixerBus.Program, layerID, ic);
			});
		}

		/// <summary>Runs action on a copy of the output's config (toks[1]) and applies it; ArgValue when the output or the cast fails.</summary>
		private StringCommandError editOutputConfig<T>(string cmd, int minCount, Func<string[], T, bool> action) where T : class
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < minCount)
				return StringCommandError.ArgCount;
			// Output ids are used as sent, with no LayerIdOffset.
			if (!int.TryParse(toks[1], out int outputID))
				return StringCommandError.ArgValue;
			try
			{
				OutputConfig oc = sys.GetOutputConfigFromOutput(outputID);
				// The pattern match both checks the type and gives the lambda a T view of oc. An
				// output whose config does not implement T, for example one without rotation for
				// OCR, gives ArgValue. A false result from the lambda also gives ArgValue, and
				// ApplyOutputConfig is then skipped.
				if (!(oc is T config) || !action(toks, config))
					return StringCommandError.ArgValue;
				sys.ApplyOutputConfig(outputID, oc);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		/// <summary>
		/// Key frame units span 2 across the pixel space, from -1 to 1. For example, 480 pixels in
		/// a space 1920 wide give 480 × 2 / 1920 = 0.5.
		/// </summary>
		private static float pixelsToRelative(int pixels, int size) => pixels * 2.0f / size;

		/// <summary>Sets KPS/LSP positions: absolute pixels from the pixel space's corner, or a pixel delta.</summary>
		private void setPosition(LayerBase layer, KeyFrame kf, bool absolute, int hPos, int vPos)
		{
			// Without a pixel space there is no reference size, so the position is left unchanged.
			if (layer.PixelSpace == null)
				return;
			RectangleI ps = layer.PixelSpace.Rect;
			if (absolute)
			{
				// Absolute values are measured from the pixel space's corner and converted by
				// convertAbsoluteToRelative.
				kf.HPos = convertAbsoluteToRelative(hPos, ps.Width);
				kf.VPos = convertAbsoluteToRelative(vPos, ps.Height);
			}
			else
			{
				// Relative values are added to the current position; for example, +96 pixels in a
				// space 1920 wide adds 0.1 to HPos.
				kf.HPos += pixelsToRelative(hPos, ps.Width);
				kf.VPos += pixelsToRelative(vPos, ps.Height);
			}
		}

		#region Key frames

		// KSZ <h size> <layer>...
		private StringCommandError ksz_Handler(string cmd, ref string responseData)
		{
			// hSize is written by the parse lambda and read by the edit lambda through the
			// closure. Unlike positions, the size is stored as the raw integer with no pixel
			// conversion.
			int hSize = 0;
			return forEachKeyFrame(cmd, 3, 2, toks => int.TryParse(toks[1], out hSize), (layer, kf) => kf.HSize = hSize);
		}

		// KPS <0 absolute | 1 relative> <h pos> <v pos> <layer>...
		private StringCommandError kps_Handler(string cmd, ref string responseData)
		{
			int hPos = 0, vPos = 0;
			bool absolute = false;
			// Only the exact token "0" means absolute, so any other text, not just "1", is taken
			// as relative. Layer ids start at the fifth token.
			return forEachKeyFrame(cmd, 5, 4, toks => { absolute = toks[1] == "0"; return int.TryParse(toks[2], out hPos) && int.TryParse(toks[3], out vPos); },
				(layer, kf) => setPosition(layer, kf, absolute, hPos, vPos));
		}

		// LSP <0 absolute | 1 relative> <h pos> <v pos> <h size> <layer>...
		private StringCommandError lsp_Handler(string cmd, ref string responseData)
		{
			int hPos = 0, vPos = 0, hSize = 0;
			bool absolute = false;
			return forEachKeyFrame(cmd, 6, 5, toks => { absolute = toks[1] == "0"; return int.TryParse(toks[2], out hPos) && int.TryParse(toks[3], out vPos) && int.TryParse(toks[4], out hSize); },
				(layer, kf) =>
				{
					setPosition(layer, kf, absolute, hPos, vPos);
					// In absolute mode the size replaces HSize, and in relative mode it is added;
					// for example, HSize 100 with a value of -20 becomes 80.
					kf.HSize = absolute ? hSize : kf.HSize + hSize;
				});
		}

		// KTL <treatment> <layer> <name %20> <clone> <crop> <border> <shadow> <position>; replies the treatment ID
		private StringCommandError ktl_Handler(string cmd, ref string responseData)
		{
			// Nine tokens are required. Each of the five active flags counts as on only for the
			// exact token "1". The reply is whatever AddTreatment returns.
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 9)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int treatmentID) || !int.TryParse(toks[2], out int layerID))
				return StringCommandError.ArgValue;
			try
			{
				// The layer is shifted by LayerIdOffset, but the treatment id is stored exactly as
				// sent.
				Treatment treatment = sys.GetTreatmentFromLayer(MixerBus.Program, layerID + LayerIdOffset);
				if (treatment == null)
					return StringCommandError.ArgValue;
				treatment.Id = treatmentID;
				// The name is decoded with stringDecode, so a %20-encoded name arrives with its
				// spaces.
				treatment.Name = stringDecode(toks[3]);
				treatment.CloneActive = toks[4] == "1";
				treatment.CropActive = toks[5] == "1";
				treatment.BorderActive = toks[6] == "1";
				treatment.ShadowActive = toks[7] == "1";
				treatment.PositionActive = toks[8] == "1";
				responseData = sys.AddTreatment(treatment).ToString();
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// KBD <layer> <size> [<R> <G> <B>] [h bevel] [v bevel] [inside softness]
		private StringCommandError kbd_Handler(string cmd, ref string responseData)
		{
			// The border colour is applied only when all three of v[2], v[3] and v[4] are present.
			// The later fields are positional, so a bevel can only be sent after a colour.
			return editLayerKeyFrame(cmd, (v, kf) =>
			{
				kf.BorderThickness = v[1];
				if (v.Length > 4)
				{
					kf.BorderRed = (byte)v[2];
					kf.BorderGreen = (byte)v[3];
					kf.BorderBlue = (byte)v[4];
				}
				if (v.Length > 5) kf.BorderLumaOSLeft = v[5];
				if (v.Length > 6) kf.BorderLumaOSTop = v[6];
				if (v.Length > 7) kf.BorderInsideSoftness = v[7];
			});
		}

		// KSH <layer> <h offset> [v offset] [size] [transparency] [softness]
		private StringCommandError ksh_Handler(string cmd, ref string responseData)
		{
			return editLayerKeyFrame(cmd, (v, kf) =>
			{
				// Only the horizontal offset is required. Later values are written only when
				// present, so omitted ones keep their current key frame values and still count
				// toward enabling the shadow below.
				kf.ShadowHOffset = v[1];
				if (v.Length > 2) kf.ShadowVOffset = v[2];
				if (v.Length > 3) kf.ShadowSize = v[3];
				if (v.Length > 4) kf.ShadowTransparency = v[4];
				if (v.Length > 5) kf.ShadowSoftness = v[5];
				// As the slide builder does, a shadow shows when it is offset.
				kf.ShadowIsEnabled = (kf.ShadowHOffset != 0) || (kf.ShadowVOffset != 0);
			});
		}

		// KTP <transparency 0-255> <layer>...
		private StringCommandError ktp_Handler(string cmd, ref string responseData)
		{
			byte transparency = 0;
			// The transparency must parse as a byte, so anything outside 0 to 255 fails the parse
			// step and gives ArgValue.
			return forEachKeyFrame(cmd, 3, 2, toks => byte.TryParse(toks[1], out transparency), (layer, kf) => kf.Transparency = transparency);
		}

		// CRP <left> <right> <top> <bottom> <layer>...
		private StringCommandError crp_Handler(string cmd, ref string responseData)
		{
			float left = 0, right = 0, top = 0, bottom = 0;
			// The crop values parse with the current culture, not the invariant one, and are
			// stored as given without pixel conversion.
			return forEachKeyFrame(cmd, 6, 5,
				toks => float.TryParse(toks[1], out left) && float.TryParse(toks[2], out right) && float.TryParse(toks[3], out top) && float.TryParse(toks[4], out bottom),
				(layer, kf) =>
				{
					kf.LeftCrop = left;
					kf.RightCrop = right;
					kf.TopCrop = top;
					kf.BottomCrop = bottom;
				});
		}

		// ARO <o set offset | a add to offset | t set total aspect ratio> <value> <layer>...
		private StringCommandError aro_Handler(string cmd, ref string responseData)
		{
			string mode = null;
			float value = 0;
			// The mode letter is lower-cased, so O, A and T are accepted too. The value parses
			// with the current culture.
			return forEachKeyFrame(cmd, 4, 3, toks => { mode = toks[1].ToLower(); return (mode == "o" || mode == "a" || mode == "t") && float.TryParse(toks[2], out value); },
				(layer, kf) =>
				{
					if (mode == "o")
						kf.AspectRatioOffset = value;
					else if (mode == "a")
						kf.AspectRatioOffset += value;
					else
						kf.AspectRatioOffset = value - layer.AspectRatio;
				});
		}

		// AIR <h resize> <v resize> <layer>...: pixel deltas, through the window bump
		private StringCommandError air_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 4)
				return StringCommandError.ArgCount;
			// The layers are collected first because BumpWindows resizes them in one call. A null
			// result from parseLayerIDs is treated as ArgValue.
			List<int> layers = parseLayerIDs(toks, 3);
			if (layers == null || !float.TryParse(toks[1], out float hResize) || !float.TryParse(toks[2], out float vResize))
				return StringCommandError.ArgValue;
			try
			{
				sys.BumpWindows(layers, new LayerResizeOptions { Bus = MixerBus.Program, HResize = hResize, VResize = vResize });
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// SWA <layer> <layer>...: swaps the windows' places
		private StringCommandError swa_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			// At least two layers must be listed for a swap.
			if (toks.Length < 3)
				return StringCommandError.ArgCount;
			List<int> layers = parseLayerIDs(toks, 1);
			if (layers == null)
				return StringCommandError.ArgValue;
			try
			{
				sys.ApplyLayerAlignment(new LayerAlignmentOptions(AlignmentEffect.SwapWindows, layers, false, 1));
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// KSP <layer> <name> <value> [<name> <value>]...
		private StringCommandError ksp_Handler(string cmd, ref string responseData)
		{
			// The offset is applied in both lambdas because setProperties passes the raw client id
			// to each.
			return setProperties(cmd, id => sys.GetKeyFrameFromLayer(MixerBus.Program, id + LayerIdOffset),
				(id, kf) => sys.ApplyKeyFrame(MixerBus.Program, id + LayerIdOffset, kf));
		}

		// KGP <layer>: replies "<name> <value>..."
		private StringCommandError kgp_Handler(string cmd, ref string responseData)
		{
			return getProperties(cmd, id => sys.GetKeyFrameFromLayer(MixerBus.Program, id + LayerIdOffset), ref responseData);
		}

		#endregion

		#region Property access by name

		private static MemberInfo findMember(Type type, string name)
		{
			// The lookup ignores case and covers public instance fields and properties only. When
			// several members match, the first one GetMember returns is used.
			return type.GetMember(name, MemberTypes.Field | MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).FirstOrDefault();
		}

		/// <summary>
		/// Returns null for anything that is neither a field nor a property, which callers treat as
		/// a member they cannot use.
		/// </summary>
		private static Type memberType(MemberInfo m) => (m as FieldInfo)?.FieldType ?? (m as PropertyInfo)?.PropertyType;

		/// <summary>
		/// Only primitives, enums, string and decimal qualify. Nested objects, arrays and structs
		/// such as DateTime are never set or reported.
		/// </summary>
		private static bool isSimple(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal);

		/// <summary>
		/// "&lt;cmd&gt; &lt;id&gt; &lt;name&gt; &lt;value&gt;...": sets public fields and properties of get(id) by name (any case),
		/// then hands the object to apply. Values are invariant-culture; strings %20-encoded; enums by name or number.
		/// </summary>
		private StringCommandError setProperties<T>(string cmd, Func<int, T> get, Action<int, T> apply) where T : class
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			// After the id, tokens must come in name and value pairs, so the total must be even
			// and at least four. "KSP 1 HSize 0.5" passes, while five tokens give ArgCount.
			if (toks.Length < 4 || (toks.Length - 2) % 2 != 0)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int id))
				return StringCommandError.ArgValue;
			try
			{
				T target = get(id);
				if (target == null)
					return StringCommandError.ArgValue;
				// Pairs are written one at a time. A bad pair part way through returns ArgValue
				// after earlier pairs were already set on the target, but apply is then never
				// called.
				for (int i = 2; i < toks.Length; i += 2)
				{
					MemberInfo m = findMember(target.GetType(), toks[i]);
					Type t = m == null ? null : memberType(m);
					// Unknown names, non-simple types and read-only properties are refused with
					// ArgValue.
					if (t == null || !isSimple(t) || (m is PropertyInfo p && !p.CanWrite))
						return StringCommandError.ArgValue;
					object value;
					try
					{
						// Enums parse by name or number, ignoring case and without decoding. Other
						// types are %20-decoded and converted with the invariant culture, so
						// decimals need a point. A conversion failure is ArgValue rather than
						// Execution.
						value = t.IsEnum ? Enum.Parse(t, toks[i + 1], true) : Convert.ChangeType(stringDecode(toks[i + 1]), t, CultureInfo.InvariantCulture);
					}
					catch (Exception)
					{
						return StringCommandError.ArgValue;
					}
					if (m is FieldInfo f)
						f.SetValue(target, value);
					else
						((PropertyInfo)m).SetValue(target, value);
				}
				apply(id, target);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		/// <summary>"&lt;cmd&gt; &lt;id&gt;": replies "&lt;name&gt; &lt;value&gt;..." for the simple public fields and properties of get(id).</summary>
		private StringCommandError getProperties<T>(string cmd, Func<int, T> get, ref string responseData) where T : class
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int id))
				return StringCommandError.ArgValue;
			try
			{
				T target = get(id);
				if (target == null)
					return StringCommandError.ArgValue;
				var values = new List<string>();
				// The order of GetMembers decides the reply order. Methods, events and nested
				// types drop out because memberType gives null for them.
				foreach (MemberInfo m in target.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
				{
					// Write-only properties and indexers are skipped because they cannot be read
					// without arguments.
					if (m is PropertyInfo p && (!p.CanRead || p.GetIndexParameters().Length > 0))
						continue;
					Type t = memberType(m);
					if (t == null || !isSimple(t))
						continue;
					object value = m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);
					values.Add(m.Name);
					// Values use the invariant culture and are encoded so that a space inside a
					// value cannot split the reply. A null value goes out as an empty string.
					values.Add(stringEncode(Convert.ToString(value, CultureInfo.InvariantCulture)));
				}
				// The reply alternates name and value, for example "HSize 0.5 Transparency 0".
				responseData = string.Join(cmdDelimiterString, values);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// ISP <layer> <name> <value>...: the layer's input config
		private StringCommandError isp_Handler(string cmd, ref string responseData)
		{
			return setProperties(cmd, id => sys.GetInputConfigFromLayer(MixerBus.Program, id + LayerIdOffset),
				(id, ic) => sys.ApplyInputConfig(MixerBus.Program, id + LayerIdOffset, ic));
		}

		// IGP <layer>
		private StringCommandError igp_Handler(string cmd, ref string responseData)
		{
			return getProperties(cmd, id => sys.GetInputConfigFromLayer(MixerBus.Program, id + LayerIdOffset), ref responseData);
		}

		// SIP <input config> <name> <value>...: a stored input config
		private StringCommandError sip_Handler(string cmd, ref string responseData)
		{
			// setProperties edits the object returned by Clone, and SetInputConfig receives it.
			// The id token serves only the lookup.
			return setProperties(cmd, id => sys.GetInputConfig(id)?.Clone(), (id, ic) => sys.SetInputConfig(ic));
		}

		// OSP <output> <name> <value>...
		private StringCommandError osp_Handler(string cmd, ref string responseData)
		{
			// Output ids take no LayerIdOffset.
			return setProperties(cmd, id => sys.GetOutputConfigFromOutput(id), (id, oc) => sys.ApplyOutputConfig(id, oc));
		}

		// OGP <output>
		private StringCommandError ogp_Handler(string cmd, ref string responseData)
		{
			return getProperties(cmd, id => sys.GetOutputConfigFromOutput(id), ref responseData);
		}

		#endregion

		#region Inputs

		// ICR <input config> <layer> [connector]
		private StringCommandError icr_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 3)
				return StringCommandError.ArgCount;
			// connector stays -1 when the third value is omitted, and any negative value leaves
			// the stored config's connector alone.
			int connector = -1;
			if (!int.TryParse(toks[1], out int configID) || !int.TryParse(toks[2], out int layerID) || (toks.Length > 3 && !int.TryParse(toks[3], out connector)))
				return StringCommandError.ArgValue;
			try
			{
				// A stored config that is not found gives ArgValue before anything is applied.
				InputConfig ic = sys.GetInputConfig(configID)?.Clone();
				if (ic == null)
					return StringCommandError.ArgValue;
				if (connector >= 0)
					ic.Connector = (ConnectorType)connector;
				sys.ApplyInputConfig(MixerBus.Program, layerID + LayerIdOffset, ic);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// ICL <input config> <layer>: stores the layer's input config under that ID
		private StringCommandError icl_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 3)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int configID) || !int.TryParse(toks[2], out int layerID))
				return StringCommandError.ArgValue;
			try
			{
				InputConfig ic = sys.GetInputConfigFromLayer(MixerBus.Program, layerID + LayerIdOffset);
				if (ic == null)
					return StringCommandError.ArgValue;
				// Id is set before the add so that the stored config's own Id matches the key it
				// is filed under.
				ic.Id = configID;
				sys.AddInputConfig(configID, ic);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// ICS <h active> <v active> <layer>...
		private StringCommandError ics_Handler(string cmd, ref string responseData)
		{
			int hActive = 0, vActive = 0;
			// Active sizes are written as given, with no range check.
			return forEachInputConfig(cmd, 4, 3, toks => int.TryParse(toks[1], out hActive) && int.TryParse(toks[2], out vActive), ic =>
			{
				ic.HActive = hActive;
				ic.VActive = vActive;
			});
		}

		// IRA <edge: 0 left | 1 top | 2 right | 3 bottom> <delta> <layer>...
		private StringCommandError ira_Handler(string cmd, ref string responseData)
		{
			int edge = 0, delta = 0;
			// Enum.IsDefined refuses edge numbers outside BlendEdgeLocation before any layer is
			// touched. Each layer is then changed through SetRasterSizePos rather than through an
			// input config.
			return forEachLayer(cmd, 4, 3, toks => int.TryParse(toks[1], out edge) && Enum.IsDefined(typeof(BlendEdgeLocation), edge) && int.TryParse(toks[2], out delta),
				layerID => sys.SetRasterSizePos(layerID, (BlendEdgeLocation)edge, delta));
		}

		// ILA <brightness> <contrast> <hue> <saturation> <layer>...
		private StringCommandError ila_Handler(string cmd, ref string responseData)
		{
			// The four values parse with the current culture straight into the fields of levels,
			// which is then assigned to each listed layer's config.
			var levels = new ColorLevelsData();
			return forEachInputConfig(cmd, 6, 5,
				toks => float.TryParse(toks[1], out levels.Brightness) && float.TryParse(toks[2], out levels.Contrast) && float.TryParse(toks[3], out levels.Hue) && float.TryParse(toks[4], out levels.Saturation),
				ic => ic.Levels = levels);
		}

		// ILK <1 on | 0 off> <clip> <gain> <layer>...
		private StringCommandError ilk_Handler(string cmd, ref string responseData)
		{
			bool on = false;
			ushort clip = 0, gain = 0;
			// Any token other than exactly "0" turns the keyer on. Clip and gain must parse as
			// ushort even when turning it off, and they are stored only when on.
			return forEachInputConfig(cmd, 5, 4, toks => { on = toks[1] != "0"; return ushort.TryParse(toks[2], out clip) && ushort.TryParse(toks[3], out gain); }, ic =>
			{
				ic.KeyerMode = on ? KeyerMode.Luma : KeyerMode.Off;
				if (on)
				{
					ic.KeyClip = clip;
					ic.KeyGain = gain;
				}
			});
		}

		// ICK <1 on | 0 off> <R> <G> <B> <range R> <range G> <range B> <gain> <layer>...
		private StringCommandError ick_Handler(string cmd, ref string responseData)
		{
			bool on = false;
			// c holds the key colour in slots 0 to 2 and the three window ranges in slots 3 to 5,
			// read from tokens 2 to 7. Gain is token 8, and layers start at token 9.
			byte[] c = new byte[6];
			ushort gain = 0;
			return forEachInputConfig(cmd, 10, 9, toks =>
			{
				on = toks[1] != "0";
				for (int i = 0; i < 6; i++)
					if (!byte.TryParse(toks[2 + i], out c[i]))
						return false;
				return ushort.TryParse(toks[8], out gain);
			}, ic =>
			{
				// Turning the colour key off sets KeyerMode.Off and leaves the stored colour,
				// windows and gain as they were.
				ic.KeyerMode = on ? KeyerMode.Color : KeyerMode.Off;
				if (on)
				{
					ic.KeyColor = new Color(c[0], c[1], c[2]);
					ic.KeyRedWindow = c[3];
					ic.KeyGreenWindow = c[4];
					ic.KeyBlueWindow = c[5];
					ic.KeyColorGain = gain;
				}
			});
		}

		#endregion

		#region Outputs

		// OCS <output>: stores the output's config
		private StringCommandError ocs_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			// The output must exist as hardware before its config is saved.
			if (!int.TryParse(toks[1], out int outputID) || sys.GetHardwareOutput(outputID) == null)
				return StringCommandError.ArgValue;
			try
			{
				// The config is saved under the output's own number, passed as both arguments.
				sys.SaveOutputAsConfig(outputID, outputID);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// OCU <output>: puts the stored config back on the output, dropping unsaved changes
		private StringCommandError ocu_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int outputID))
				return StringCommandError.ArgValue;
			try
			{
				OutputConfig oc = sys.GetOutputConfig(outputID);
				if (oc == null)
					return StringCommandError.ArgValue;
				// The result of Clone is applied rather than the stored object itself.
				sys.ApplyOutputConfig(outputID, oc.Clone());
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// OCR <output> <rotation: 0 off | 1 90 | 2 180 | 3 270>
		private StringCommandError ocr_Handler(string cmd, ref string responseData)
		{
			return editOutputConfig<IOutputConfigRotation>(cmd, 3, (toks, oc) =>
			{
				// Only rotation numbers defined in RotationMode are accepted.
				if (!int.TryParse(toks[2], out int rotation) || !Enum.IsDefined(typeof(RotationMode), rotation))
					return false;
				oc.Rotation = (RotationMode)rotation;
				return true;
			});
		}

		// OCF <output> <factory format ID>
		private StringCommandError ocf_Handler(string cmd, ref string responseData)
		{
			return editOutputConfig<OutputConfig>(cmd, 3, (toks, oc) =>
			{
				// The format id must be one of the factory formats for the config's current
				// connector, so changing the connector with OCC changes which ids are valid.
				if (!int.TryParse(toks[2], out int formatID) || !sys.GetFactoryOutputFormats(oc.Connector).TryGetValue(formatID, out OutputFormat format))
					return false;
				oc.CopyFrom(format);
				return true;
			});
		}

		// OCM <output> <mode>
		private StringCommandError ocm_Handler(string cmd, ref string responseData)
		{
			return editOutputConfig<OutputConfig>(cmd, 3, (toks, oc) =>
			{
				if (!int.TryParse(toks[2], out int mode) || !Enum.IsDefined(typeof(OutputMode), mode))
					return false;
				oc.Mode = (OutputMode)mode;
				return true;
			});
		}

		// OCB <output> <edge: 0 left | 1 top | 2 right | 3 bottom> <1 on | 0 off> [size] [param 1] [param 2]
		private StringCommandError ocb_Handler(string cmd, ref string responseData)
		{
			return editOutputConfig<IOutputConfigBlend>(cmd, 4, (toks, oc) =>
			{
				int size = 0;
				float param1 = 0, param2 = 0;
				// Edge and on or off are required. Size, param 1 and param 2 are positional
				// optionals, and any that are present must parse.
				if (!int.TryParse(toks[2], out int edge) || !Enum.IsDefined(typeof(BlendEdgeLocation), edge) ||
					(toks.Length > 4 && !int.TryParse(toks[4], out size)) ||
					(toks.Length > 5 && !float.TryParse(toks[5], out param1)) || (toks.Length > 6 && !float.TryParse(toks[6], out param2)))
					return false;
				BlendData blends = oc.Blends;
				// An output without blend data, or without that edge, gives ArgValue.
				BlendEdge blendEdge = blends?.GetEdge((BlendEdgeLocation)edge);
				if (blendEdge == null)
					return false;
				// Any token other than exactly "0" enables the blend.
				blendEdge.BlendEnabled = toks[3] != "0";
				if (toks.Length > 4)
					blendEdge.BlendSize = size;
				// The two parameters are always set together, so sending only param 1 sets param 2
				// to 0.
				if (toks.Length > 5)
					blends.SetBlendParameters((BlendEdgeLocation)edge, param1, param2);
				// The edited blend data is assigned back to the config so that the apply call sees
				// it.
				oc.Blends = blends;
				return true;
			});
		}

		// OCC <output> <connector>
		private StringCommandError occ_Handler(string cmd, ref string responseData)
		{
			return editOutputConfig<OutputConfig>(cmd, 3, (toks, oc) =>
			{
				if (!int.TryParse(toks[2], out int connector) || !Enum.IsDefined(typeof(ConnectorType), connector))
					return false;
				oc.Connector = (ConnectorType)connector;
				return true;
			});
		}

		// ATO <output> <mode: 1 multiviewer | 2 op mon> <theme>
		private StringCommandError ato_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 4)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int outputID) || !int.TryParse(toks[2], out int mode) || !int.TryParse(toks[3], out int themeID))
				return StringCommandError.ArgValue;
			try
			{
				// A false result from ApplyThemeToOutput is reported as ArgValue.
				return sys.ApplyThemeToOutput(outputID, (OsdOutputMode)mode, themeID) ? StringCommandError.Success : StringCommandError.ArgValue;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		/// <summary>Reads a tile group type as its letter (F, H, Q) or its number.</summary>
		private static bool parseTileGroupType(string tok, out TileGroupType type)
		{
			type = TileGroupType.Unknown;
			// A single letter is upper-cased and its character code is cast to the enum, so 'h'
			// and 'H' give the same type. Any other token is read as a byte.
			if (tok.Length == 1 && char.IsLetter(tok[0]))
				type = (TileGroupType)(byte)char.ToUpper(tok[0]);
			else if (byte.TryParse(tok, out byte b))
				type = (TileGroupType)b;
			// Either way the value must be a defined member other than Unknown.
			return type != TileGroupType.Unknown && Enum.IsDefined(typeof(TileGroupType), type);
		}

		/// <summary>
		/// Token positions are passed in so that SRAT and SRAG can share this code. Every token
		/// from firstSourceTok to the end is a source id.
		/// </summary>
		private StringCommandError applySourcesToTiles(string[] toks, int outputTok, TileGroupType type, int groupTok, int mixTok, int firstSourceTok)
		{
			if (!int.TryParse(toks[outputTok], out int outputID) || !int.TryParse(toks[groupTok], out int group) || !int.TryParse(toks[mixTok], out int mix))
				return StringCommandError.ArgValue;
			// For example, eight tokens with sources starting at token 5 give three source ids.
			var sourceIDs = new int[toks.Length - firstSourceTok];
			for (int i = 0; i < sourceIDs.Length; i++)
				if (!int.TryParse(toks[firstSourceTok + i], out sourceIDs[i]))
					return StringCommandError.ArgValue;
			try
			{
				return sys.ApplySourcesToTileGroups(outputID, type, group, mix, sourceIDs) ? StringCommandError.Success : StringCommandError.ArgValue;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		// SRAT <output> <tile> <mix duration> <source ID>: one quarter tile
		private StringCommandError srat_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 5)
				return StringCommandError.ArgCount;
			// Only the first five tokens are kept, so extra source ids are ignored and exactly one
			// source reaches the quarter tile.
			return applySourcesToTiles(toks.Take(5).ToArray(), 1, TileGroupType.Quarter, 2, 3, 4);
		}

		// SRAG <output> <group type F | H | Q> <first group> <mix duration> <source ID>...
		private StringCommandError srag_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			// Six tokens guarantee at least one source id.
			if (toks.Length < 6)
				return StringCommandError.ArgCount;
			if (!parseTileGroupType(toks[2], out TileGroupType type))
				return StringCommandError.ArgValue;
			return applySourcesToTiles(toks, 1, type, 3, 4, 5);
		}

		#endregion

		#region Registers, presets, sources and scripts

		// ARL <register type> <register> <layer>...
		private StringCommandError arl_handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 4)
				return StringCommandError.ArgCount;
			RegTypes type = RegTypes.Still;
			List<int> layers = parseLayerIDs(toks, 3);
			// The first value is a lookup id that getRegTypeByLookupID turns into a register type.
			// Layers start at the fourth token.
			if (layers == null || !int.TryParse(toks[1], out int lookupID) || !getRegTypeByLookupID(lookupID, ref type) || !int.TryParse(toks[2], out int registerID))
				return StringCommandError.ArgValue;
			try
			{
				// The register is applied to every listed layer on the Program bus in one call,
				// and a false result is ArgValue.
				return sys.ApplyRegister(type, registerID, MixerBus.Program, layers, true) ? StringCommandError.Success : StringCommandError.ArgValue;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		// RRD <register type> <register>: replies "<register> <name> <lookup ID>"
		private StringCommandError rrd_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 3)
				return StringCommandError.ArgCount;
			RegTypes type = RegTypes.Still;
			if (!int.TryParse(toks[1], out int lookupID) || !getRegTypeByLookupID(lookupID, ref type) || !int.TryParse(toks[2], out int registerID))
				return StringCommandError.ArgValue;
			Register reg = sys.RegDataMap.GetRegister(type, registerID);
			// A register id with no entry for that type gives ArgValue.
			if (reg == null)
				return StringCommandError.ArgValue;
			responseData = string.Join(cmdDelimiterString, reg.Id, stringEncode(reg.Name), reg.LookupID);
			return StringCommandError.Success;
		}

		// RBL: replies "<count> <preset> <name>..."
		private StringCommandError rbl_Handler(string cmd, ref string responseData)
		{
			var resp = new StringBuilder();
			int count = 0;
			// Null presets are skipped and not counted.
			foreach (BasicPresets.BasicPreset preset in sys.BasicPresets)
			{
				if (preset == null)
					continue;
				// Each preset adds a leading delimiter, id and encoded name. Inserting the count
				// at the front after the loop yields, for two presets, "2 1 Name 3 Other".
				resp.Append(cmdDelimiter[0]).Append(preset.Id).Append(cmdDelimiter[0]).Append(stringEncode(preset.Name));
				count++;
			}
			responseData = resp.Insert(0, count).ToString();
			return StringCommandError.Success;
		}

		// RPN <register type>: replies "<count> <page> <name>..." for command key and function key pages
		private StringCommandError rpn_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int regType))
				return StringCommandError.ArgValue;
			// Only command key and function key register types have pages, and any other type
			// gives ArgValue.
			SortedList<int, string> pages = (RegTypes)regType == RegTypes.CmdKey ? sys.GetCommandKeyPages()
				: (RegTypes)regType == RegTypes.FuncKey ? sys.GetFunctionKeyPages() : null;
			if (pages == null)
				return StringCommandError.ArgValue;
			// The count comes first. SortedList iterates by ascending page number, so pages are
			// replied in that order.
			var resp = new StringBuilder(pages.Count.ToString());
			foreach (KeyValuePair<int, string> page in pages)
				resp.Append(cmdDelimiter[0]).Append(page.Key).Append(cmdDelimiter[0]).Append(stringEncode(page.Value));
			responseData = resp.ToString();
			return StringCommandError.Success;
		}

		// RAS: replies the names of the sources on layers, %20-encoded
		private StringCommandError ras_Handler(string cmd, ref string responseData)
		{
			// Null sources are dropped, and an empty list replies an empty string.
			responseData = string.Join(cmdDelimiterString, sys.GetCurrentUsedSources().Where(s => s != null).Select(s => stringEncode(s.Name)));
			return StringCommandError.Success;
		}

		// DSL: replies "<count>" then per source register "<register> <name> <h active> <v active> <connector | -1> <thumbnail>"
		private StringCommandError dsl_Handler(string cmd, ref string responseData)
		{
			var resp = new StringBuilder();
			int count = 0;
			foreach (Register reg in sys.GetRegisterList(RegTypes.Source))
			{
				// Registers whose source cannot be found by name are skipped and not counted.
				Source source = reg == null ? null : sys.GetSource(reg.Name);
				if (source == null)
					continue;
				// An InputConfigID of -1 means no config, which gives sizes of 0 and a connector
				// of -1.
				InputConfig ic = source.InputConfigID == -1 ? null : sys.GetInputConfig(source.InputConfigID);
				resp.Append(cmdDelimiter[0]).Append(string.Join(cmdDelimiterString, reg.Id, stringEncode(source.Name), ic?.HActive ?? 0, ic?.VActive ?? 0,
					ic == null ? -1 : (int)ic.Connector, stringEncode(source.Thumbnail)));
				count++;
			}
			responseData = resp.Insert(0, count).ToString();
			return StringCommandError.Success;
		}

		// RIF: replies the image file names in the image folder, %20-encoded
		private StringCommandError rif_Handler(string cmd, ref string responseData)
		{
			// A missing folder is reported as Empty rather than as Success with an empty reply.
			if (!Directory.Exists(Constants.ImageFolder))
				return StringCommandError.Empty;
			// Only top-level files are listed, each as its file name without the folder.
			responseData = string.Join(cmdDelimiterString, Directory.GetFiles(Constants.ImageFolder).Select(f => stringEncode(Path.GetFileName(f))));
			return StringCommandError.Success;
		}

		/// <summary>Reads the script of toks[1], a register ID when toks[index] is "R" (as SCR).</summary>
		private ScriptFile getScript(string[] toks, int index)
		{
			// The script number is always the second token. index only gives where the optional R
			// flag may sit, matched case-insensitively, and a register that gives -1 yields null.
			if (!int.TryParse(toks[1], out int scriptID))
				return null;
			if (toks.Length > index && string.Compare(toks[index], "R", true) == 0)
				scriptID = getScriptID(scriptID);
			return scriptID == -1 ? null : sys.GetScriptFile(scriptID);
		}

		// RSCC <script> [R]: replies the cue count
		private StringCommandError rscc_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			ScriptFile script = getScript(toks, 2);
			if (script == null)
				return StringCommandError.ArgValue;
			responseData = script.CueCount.ToString();
			return StringCommandError.Success;
		}

		// RSCD <script> <cue> [R]: replies "<cue> <name> <description>"
		private StringCommandError rscd_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 3)
				return StringCommandError.ArgCount;
			// The cue number comes before the flag here, so the R flag moves to the fourth token.
			ScriptFile script = getScript(toks, 3);
			if (script == null || !int.TryParse(toks[2], out int cue))
				return StringCommandError.ArgValue;
			responseData = string.Join(cmdDelimiterString, cue, stringEncode(script.GetCueName(cue)), stringEncode(script.GetCueDesc(cue)));
			return StringCommandError.Success;
		}

		// RSEC <script> [R]: replies the element count
		private StringCommandError rsec_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			ScriptFile script = getScript(toks, 2);
			if (script == null)
				return StringCommandError.ArgValue;
			responseData = script.ElementCount.ToString();
			return StringCommandError.Success;
		}

		#endregion

		#region System

		// RSF: replies the system frame rate, e.g. 59.94
		private StringCommandError rsf_Handler(string cmd, ref string responseData)
		{
			// Two decimals in the invariant culture, so the separator is always a point.
			responseData = sys.VIFieldRate.ToSingle().ToString("0.00", CultureInfo.InvariantCulture);
			return StringCommandError.Success;
		}

		// DMT <device> [duration], 60 frames when omitted
		private StringCommandError dmt_Hanlder(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			int duration = 60;
			// An absent duration keeps the default of 60, while a present but unparsable one gives
			// ArgValue.
			if (!int.TryParse(toks[1], out int deviceID) || (toks.Length > 2 && !int.TryParse(toks[2], out duration)))
				return StringCommandError.ArgValue;
			ControlDevice device = sys.GetDevice(deviceID);
			if (device == null)
				return StringCommandError.ArgValue;
			sys.AutoTrans(device, duration);
			return StringCommandError.Success;
		}

		// DMB <device> <bus: 0 off | 1 preview | 2 program> [duration], 60 frames when omitted
		private StringCommandError dmb_Hanlder(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 3)
				return StringCommandError.ArgCount;
			int duration = 60;
			// The bus number must be defined in LayerBus.
			if (!int.TryParse(toks[1], out int deviceID) || !int.TryParse(toks[2], out int bus) || !Enum.IsDefined(typeof(LayerBus), bus) ||
				(toks.Length > 3 && !int.TryParse(toks[3], out duration)))
				return StringCommandError.ArgValue;
			ControlDevice device = sys.GetDevice(deviceID);
			if (device == null)
				return StringCommandError.ArgValue;
			sys.SetMixerBus(device, (LayerBus)bus, duration);
			return StringCommandError.Success;
		}

		// RHWC [sources: 1 HAL | 2 frame | 3 both, both when omitted]: the dump is published over MQTT
		private StringCommandError rhwc_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			// The default combines both flags. A sent value must be between 1 and 3, so any
			// non-empty combination of the two is allowed.
			byte sources = (byte)(HardwareConfigDataSource.HAL | HardwareConfigDataSource.Frame);
			if (toks.Length > 1 && (!byte.TryParse(toks[1], out sources) || sources == 0 || sources > 3))
				return StringCommandError.ArgValue;
			try
			{
				sys.RequestHardwareConfigData((HardwareConfigDataSource)sources);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// RHWS <node>: the dump is published over MQTT
		private StringCommandError rhws_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int nodeID))
				return StringCommandError.ArgValue;
			try
			{
				sys.RequestHardwareStatusData(nodeID);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// PPE <Syrovio configuration XML, spaces and all>: replies the result text
		private StringCommandError ppe_Handler(string cmd, ref string responseData)
		{
			// The text is split into at most two pieces, so the XML keeps its spaces in the second
			// one.
			string[] toks = cmd.Split(cmdDelimiter, 2);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			SyrovioConfiguration configuration;
			try
			{
				// A parse or deserialization failure is treated as a bad argument: it is logged as
				// a warning and reported as ArgValue.
				configuration = new XmlSerializer().Deserialize<SyrovioConfiguration>(XElement.Parse(toks[1]));
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Invalid configuration in PPE: " + ex.Message);
				return StringCommandError.ArgValue;
			}
			try
			{
				// The result text is replied whether or not the configuration was applied, and a
				// false result becomes Execution.
				bool applied = sys.ApplySyrovioConfiguration(configuration, out string result);
				responseData = result;
				return applied ? StringCommandError.Success : StringCommandError.Execution;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
		}

		#endregion

		#region Slides

		// SLR <pixel space> <1 clear other layers | 0> <reserved count> <reserved layer>... <slide>..., each slide SlideLayoutEntry.FieldCount fields
		private StringCommandError slr_handler(string cmd, ref string responseData)
		{
			// No piece limit is given, so any number of slides fits in one command.
			string[] toks = cmd.Split(cmdDelimiter);
			if (toks.Length < 4)
				return StringCommandError.ArgCount;
			// The reserved count must be zero or more.
			if (!int.TryParse(toks[1], out int pixelSpaceID) || !int.TryParse(toks[3], out int reservedCount) || reservedCount < 0)
				return StringCommandError.ArgValue;
			// Slides start right after the reserved layers; for example, two reserved layers put
			// the first slide at token 6. The rest must split evenly into
			// SlideLayoutEntry.FieldCount fields.
			int index = 4 + reservedCount;
			if (toks.Length < index || (toks.Length - index) % SlideLayoutEntry.FieldCount != 0)
				return StringCommandError.ArgCount;
			// The reserved ids are cut out into their own array and parsed from its start.
			List<int> reserved = parseLayerIDs(toks.Skip(4).Take(reservedCount).ToArray(), 0);
			var slides = new List<SlideLayoutEntry>();
			try
			{
				// SlideLayoutEntry.Parse advances index itself. Any parse exception gives ArgValue
				// before any layer is changed.
				while (index < toks.Length)
					slides.Add(SlideLayoutEntry.Parse(toks, ref index));
			}
			catch (Exception)
			{
				return StringCommandError.ArgValue;
			}
			if (reserved == null)
				return StringCommandError.ArgValue;
			try
			{
				int layerCount = sys.GetLayerCount();
				var used = new List<int>();
				foreach (SlideLayoutEntry slide in slides)
				{
					// A slide without a layer takes the lowest free one.
					int layerID = slide.LayerID >= 0 ? slide.LayerID + LayerIdOffset : getUnusedLayer(used, layerCount, reserved);
					LayerBase layer = sys.GetLayer(MixerBus.Program, layerID);
					if (layer == null)
						continue;
					// used records the layers taken in this command, so that later slides without
					// a layer skip them and the clear step leaves them on.
					used.Add(layerID);
					SlideLayoutEntry shown = slide;
					if (slide.TransitionType == SlideTransitionType.Remove)
					{
						// Removing replays the layer's last slide backwards and mixes it off.
						if (!lastUsedSlideLayers.TryGetValue(layerID, out shown))
							continue;
						// The entry is removed, so a second remove of the same layer finds nothing
						// and is skipped.
						lastUsedSlideLayers.Remove(layerID);
					}
					// The definition is built from shown, which is the remembered entry when
					// removing, while the branches below test the request's own transition type.
					SlideTargetDefinition def = SlideTargetDefinition.BuildForSource(sys, shown.SourceName, pixelSpaceID, slideBuilder.BuildKeyFrame(sys, shown));
					def.TransitionType = shown.TransitionType;
					def.TransitionDuration = shown.TransitionDuration;
					def.MixDuration = shown.MixDuration;
					if (slide.TransitionType == SlideTransitionType.Remove)
					{
						// A remove runs the reverse effect and mixes the layer off without loading
						// any content.
						layer.RunEffect(slideBuilder.BuildReverseEffect(sys, def));
						sys.LiveOff(MixerBus.Program, def.MixDuration, layerID);
						continue;
					}
					Effect effect = slideBuilder.BuildEffect(sys, def);
					// With no effect, the layer is still counted as used but gets no content.
					if (effect == null)
						continue;
					if (slide.ContentType == SlideContentType.Still)
						sys.LoadStillOnLayer(MixerBus.Program, layerID, slide.FullFilePath);
					else
						sys.SelectSource(slide.SourceName, MixerBus.Program, layerID);
					// The layer is shown with the effect's first key frame, then the effect runs
					// and the layer mixes on over MixDuration.
					sys.LiveShowLayer(MixerBus.Program, layerID, pixelSpaceID, effect.KeyFrames[0], false, false);
					layer.RunEffect(effect);
					sys.LiveOn(MixerBus.Program, def.MixDuration, layerID);
					// The request is remembered per layer so that a later Remove can replay it.
					lastUsedSlideLayers[layerID] = slide;
				}
				// Only the exact token "1" clears the other layers.
				if (toks[2] == "1")
				{
					// Every layer index from 0 to layerCount - 1 that is neither used nor reserved
					// is forgotten and mixed off together. The mix takes the first slide's
					// duration, or 60 when no slides were sent.
					List<int> others = Enumerable.Range(0, layerCount).Where(i => !used.Contains(i) && !reserved.Contains(i)).ToList();
					foreach (int layerID in others)
						lastUsedSlideLayers.Remove(layerID);
					sys.LiveOff(MixerBus.Program, slides.Count > 0 ? slides[0].MixDuration : 60, others);
				}
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		#endregion
	}
}
