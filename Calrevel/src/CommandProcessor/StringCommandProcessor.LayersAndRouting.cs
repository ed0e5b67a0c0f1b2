/*
 * Parses delimiter-separated text commands for layers, stills, backgrounds, routers, function keys
 * and scripts, checks their arguments, and calls sys to act, returning a StringCommandError code.
 * Layer-taking commands send their layer tokens through parseLayerIDs, which adds LayerIdOffset
 * and rejects layers sys does not have. The single-value ones go through forEachLayer with a parse
 * lambda that fills a captured local and an action lambda that reads it. Every handler parses and
 * checks all tokens before calling sys, so a bad argument changes nothing, while an exception from
 * sys is logged and becomes Execution. Query handlers put their reply in responseData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENVAVEL.Data;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.FunctionKeys;

namespace Calrevel.CommandProcessor
{
	/// <summary>
	/// The layer, still, background, router and function key commands, in the argument order ClientUdpInterface sends them.
	/// </summary>
	public partial class StringCommandProcessor
	{
		/// <summary>Reads the layer IDs from toks[start] on, moved by the legacy offset; null when one is not a number or not a layer.</summary>
		private List<int> parseLayerIDs(string[] toks, int start)
		{
			var layers = new List<int>();
			// Runs from start to the end of toks; when start is past the end the loop never runs
			// and an empty list comes back, which FKR accepts as no layers.
			for (int i = start; i < toks.Length; i++)
			{
				// Both the check and the stored value use the offset ID, so client layer 1 becomes
				// 1 + LayerIdOffset; one bad token rejects the whole command with null rather than
				// being skipped.
				if (!int.TryParse(toks[i], out int layerID) || sys.GetLayer(MixerBus.Program, layerID + LayerIdOffset) == null)
					return null;
				layers.Add(layerID + LayerIdOffset);
			}
			return layers;
		}

		/// <summary>
		/// Runs action once per layer named from toks[start] on. Needs at least minCount tokens.
		/// </summary>
		private StringCommandError forEachLayer(string cmd, int minCount, int start, Func<string[], bool> parseArgs, Action<int> action)
		{
			// The count limit keeps any text beyond the last allowed token joined inside that
			// token.
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < minCount)
				return StringCommandError.ArgCount;
			// Layers are checked before parseArgs runs, and parseArgs must run before any action,
			// since the handlers' action lambdas read the locals that parseArgs sets.
			List<int> layers = parseLayerIDs(toks, start);
			if (layers == null || !parseArgs(toks))
				return StringCommandError.ArgValue;
			try
			{
				// Layers are changed in the order given; if one throws, those before it stay
				// changed and the rest are skipped.
				foreach (int layerID in layers)
					action(layerID);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// TRN <1 on | 0 off> <duration> <layer>...
		private StringCommandError trn_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			// Needs the on flag, the duration and at least one layer.
			if (toks.Length < 4)
				return StringCommandError.ArgCount;
			List<int> layers = parseLayerIDs(toks, 3);
			// Example: "TRN 1 30 2 3" turns layers 2 and 3, each plus LayerIdOffset, live on over
			// 30.
			if (layers == null || !int.TryParse(toks[1], out int on) || !int.TryParse(toks[2], out int duration))
				return StringCommandError.ArgValue;
			try
			{
				// Any nonzero flag means on; all layers go to sys in one call, not one at a time
				// as in forEachLayer.
				if (on != 0)
					sys.LiveOn(MixerBus.Program, duration, layers);
				else
					sys.LiveOff(MixerBus.Program, duration, layers);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// FRZ <1 freeze | 0 unfreeze> <layer>...
		private StringCommandError frz_handler(string cmd, ref string responseData)
		{
			bool freeze = false;
			// freeze is always set by the parse lambda before the action reads it; any token other
			// than "0", even "2" or "x", freezes.
			return forEachLayer(cmd, 3, 2, toks => { freeze = toks[1] != "0"; return true; }, layerID => sys.LayerFreeze(MixerBus.Program, layerID, freeze));
		}

		// SRA <source name %20> <layer>...
		private StringCommandError sra_Handler(string cmd, ref string responseData)
		{
			string name = null;
			// The name is decoded once and the same name is selected on every layer.
			return forEachLayer(cmd, 3, 2, toks => { name = stringDecode(toks[1]); return true; }, layerID => sys.SelectSource(name, MixerBus.Program, layerID, true));
		}

		// SLD <file name %20> <layer>...
		private StringCommandError sld_Handler(string cmd, ref string responseData)
		{
			string file = null;
			// The file name is decoded once and the same still is loaded on every layer.
			return forEachLayer(cmd, 3, 2, toks => { file = stringDecode(toks[1]); return true; }, layerID => sys.LoadStillOnLayer(MixerBus.Program, layerID, file));
		}

		// SCL <layer>...
		private StringCommandError scl_Handler(string cmd, ref string responseData)
		{
			// There is no argument besides the layers, so the parse lambda always succeeds;
			// ClearStillOnLayer takes no bus.
			return forEachLayer(cmd, 2, 1, toks => true, layerID => sys.ClearStillOnLayer(layerID));
		}

		// KTR <treatment> <layer>...
		private StringCommandError ktr_Handler(string cmd, ref string responseData)
		{
			int treatmentID = -1;
			// A non-numeric treatment makes the parse lambda return false, giving ArgValue, so the
			// starting -1 never reaches ApplyTreatment.
			return forEachLayer(cmd, 3, 2, toks => int.TryParse(toks[1], out treatmentID), layerID => sys.ApplyTreatment(MixerBus.Program, layerID, treatmentID, true));
		}

		// OFZ <1 freeze | 0 unfreeze> <output>...; outputs take no layer offset
		private StringCommandError ofz_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 3)
				return StringCommandError.ArgCount;
			var outputs = new List<int>();
			// Output IDs are only checked to be integers, with no offset and no existence check
			// here.
			for (int i = 2; i < toks.Length; i++)
			{
				if (!int.TryParse(toks[i], out int outputID))
					return StringCommandError.ArgValue;
				outputs.Add(outputID);
			}
			try
			{
				// The flag uses the FRZ rule: anything but "0" freezes.
				foreach (int outputID in outputs)
					sys.OutputFreeze(outputID, toks[1] != "0");
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// BLD <file name %20> <pixel space> <1 program | 0 preview>
		private StringCommandError bld_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 4)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[2], out int pixelSpaceID))
				return StringCommandError.ArgValue;
			try
			{
				// Only the pixel space is parsed; the bus token is compared with "1", and any
				// other value, numeric or not, selects Preview.
				sys.LoadBackgroundImage(toks[3] == "1" ? MixerBus.Program : MixerBus.Preview, pixelSpaceID, stringDecode(toks[1]));
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// BTR [duration], 60 frames when omitted
		private StringCommandError btr_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			int duration = 60;
			// A missing token keeps 60; a token that does not parse gives ArgValue instead of the
			// default.
			if (toks.Length > 1 && !int.TryParse(toks[1], out duration))
				return StringCommandError.ArgValue;
			try
			{
				sys.TransitionBackground(duration);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// RLC: replies the layer count
		private StringCommandError rlc_handler(string cmd, ref string responseData)
		{
			// The count is returned as is, with no layer offset removed.
			responseData = sys.GetLayerCount().ToString();
			return StringCommandError.Success;
		}

		// RSN: replies the source names, %20-encoded, separated by spaces
		private StringCommandError rsn_Handler(string cmd, ref string responseData)
		{
			var names = new List<string>();
			// Null sources are skipped, so the reply can list fewer names than count; no sources
			// gives an empty reply.
			int count = sys.GetSourceCount();
			for (int i = 0; i < count; i++)
			{
				Source source = sys.GetSourceByIndex(i);
				if (source != null)
					names.Add(stringEncode(source.Name, int.MaxValue));
			}
			responseData = string.Join(cmdDelimiterString, names);
			return StringCommandError.Success;
		}

		// RCR <router> <output> <input> [<output> <input>]...
		private StringCommandError rcr_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			// Needs the router plus one or more output/input pairs, so the token count, command
			// included, must be even and at least 4: "RCR 1 0 5 2 6" has 6 tokens and passes, "RCR
			// 1 0 5 2" has 5 and gives ArgCount.
			if (toks.Length < 4 || (toks.Length - 2) % 2 != 0)
				return StringCommandError.ArgCount;
			// values[0] is the router and the pairs follow; all are parsed before any switch, so a
			// bad number changes no route.
			var values = new int[toks.Length - 1];
			for (int i = 1; i < toks.Length; i++)
				if (!int.TryParse(toks[i], out values[i - 1]))
					return StringCommandError.ArgValue;
			try
			{
				// For the example this calls Switch(1, 0, 5) then Switch(1, 2, 6); a failure
				// leaves earlier pairs switched.
				for (int i = 1; i < values.Length; i += 2)
					sys.Switch(values[0], values[i], values[i + 1]);
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// QRC <router> [output]: replies "<router> <output>:<input>..." (outputs numbered from 0, as RCR takes them)
		private StringCommandError qrc_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			if (!int.TryParse(toks[1], out int routerID))
				return StringCommandError.ArgValue;
			var resp = new StringBuilder(routerID.ToString());
			if (toks.Length > 2)
			{
				if (!int.TryParse(toks[2], out int output))
					return StringCommandError.ArgValue;
				// With an output given, only that one output:input entry follows the router.
				resp.Append(cmdDelimiter[0]).Append(output).Append(':').Append(sys.GetRouterOutput(routerID, output));
			}
			else
			{
				// A null array is reported as ArgValue; otherwise every output is listed by index,
				// so router 2 with inputs {4, 7} gives "2 0:4 1:7" with a space delimiter.
				int[] inputs = sys.GetRouterOutputs(routerID);
				if (inputs == null)
					return StringCommandError.ArgValue;
				for (int i = 0; i < inputs.Length; i++)
					resp.Append(cmdDelimiter[0]).Append(i).Append(':').Append(inputs[i]);
			}
			responseData = resp.ToString();
			return StringCommandError.Success;
		}

		// FKR <function key> [layer]...
		private StringCommandError fkr_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			// Layers are optional: "FKR 5" passes an empty layer array, while "FKR 5 x" gives
			// ArgValue.
			List<int> layers = parseLayerIDs(toks, 2);
			if (layers == null || !int.TryParse(toks[1], out int id))
				return StringCommandError.ArgValue;
			try
			{
				sys.ExecuteFunctionKey(id, new FunctionKeyArgs(layers.ToArray()));
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}

		// SRS <D disconnect layers from scripts | S stop the effects running on every layer>
		private StringCommandError srs_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks.Length < 2)
				return StringCommandError.ArgCount;
			try
			{
				// The letter is matched ignoring case, so "d" and "s" work too; any other token
				// gives ArgValue.
				if (string.Compare(toks[1], "D", true) == 0)
					sys.DisconnectLayersFromScripts();
				else if (string.Compare(toks[1], "S", true) == 0)
				{
					// Effects are cancelled by plain index 0 to count-1, without LayerIdOffset.
					int count = sys.GetLayerCount();
					for (int i = 0; i < count; i++)
						sys.CancelEffect(i);
				}
				else
					return StringCommandError.ArgValue;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Error during Execution: " + ex.Message);
				return StringCommandError.Execution;
			}
			return StringCommandError.Success;
		}
	}
}
