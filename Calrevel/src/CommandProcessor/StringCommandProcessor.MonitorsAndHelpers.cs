/*
 * Adds multiviewer-view and operator-monitor command handlers, plus restart, save, lookup and
 * conversion helpers, to the string command processor. The handlers match CmdDelegate, so the base
 * ProcessCommand can call them through cmdHandlers. Each handler splits the whole command on
 * cmdDelimiter into at most MAX_VALUES_IN_COMMAND_STRING tokens, with the header in args[0]. It
 * then parses the remaining tokens, acts through the shared sys object and returns a
 * StringCommandError. The TryParse overloads let mvst treat trailing fields as optional, so a
 * short command changes only the fields it supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Drawing;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.CommandKeys;
using Calrevel.SystemManager;
using FENVAVEL.Echo.Common;
using FENVAVEL.Data.Multiviewer;

namespace Calrevel.CommandProcessor
{
	public partial class StringCommandProcessor : StringCommandProcessorBase
	{
        /// <summary>
        /// Edits one multiviewer view. The args are output id, view id, the type-specific show
        /// flags and ShowCustomLabel. Optional label fields follow: custom text, position, font
        /// size, bold, italic, separator line, foreground RGB and background RGB.
        /// </summary>
        private StringCommandError mvst_Handler(string cmd, ref string responseData)
        {
            byte red = 0;
            byte green = 0;
            byte blue = 0;

            string[] args = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

            StringCommandError result;
            // At least one field after the view id is required.
            if (args == null || args.Length < 4)
            {
                result = StringCommandError.ArgCount;
            }
            else
            {
                try
                {
                    int outputId;
                    int viewId;
                    if (!int.TryParse(args[1], out outputId)
                        || !int.TryParse(args[2], out viewId))
                    {
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    OutputBase output = sys.HAL.Outputs[outputId];
                    if (output == null)
                    {
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    MultiviewerConfigData config = sys.GetMultiviewerConfig(output.FrameID, output.PortID);
                    if (config == null)
                    {
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    // Views may be null, and the view must already exist, because this handler
                    // edits views but never adds them.
                    MultiviewerViewData view = config.Views?.FirstOrDefault(v => v.Id == viewId);
                    if (view == null)
                    {
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    // Edits are staged on this copy, and the live view changes only through
                    // CopyFrom at the end. Any ArgValue exit therefore leaves the view exactly as
                    // it was.
                    MultiviewerViewData changes = view.RecursiveMemberwiseClone<MultiviewerViewData>();

                    // viArg advances even when a field is absent, so later positions depend on the
                    // view type: a pixel-space view has one flag, input and output views have two,
                    // and any other view has none. Example: for an input view, the tokens 2 5 1 0
                    // 1 after the header set ShowInputNumber true, ShowSourceName false and
                    // ShowCustomLabel true.
                    int viArg = 3;
                    bool failed;
                    int i;
                    if (changes is MultiviewerViewViData viChanges)
                    {
                        // A field is applied if present and numeric, and any value above zero
                        // means true. It is kept unchanged if missing. If present but not an
                        // integer, the handler aborts with ArgValue.
                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            viChanges.ShowPixelSpaceName = i > 0;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }
                    }
                    else if (changes is MultiviewerViewInputData inChanges)
                    {
                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            inChanges.ShowInputNumber = i > 0;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }

                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            inChanges.ShowSourceName = i > 0;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }
                    }
                    else if (changes is MultiviewerViewOutputData outChanges)
                    {
                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            outChanges.ShowOutputNumber = i > 0;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }

                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            outChanges.ShowOutputName = i > 0;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }
                    }

                    if (TryParse(args, viArg++, out i, out failed))
                    {
                        changes.ShowCustomLabel = i > 0;
                    }
                    else if (failed)
                    {
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    // The label block is read only if tokens remain, and a missing Label is
                    // created first so the fields below can be stored.
                    if (args.Length > viArg)
                    {
						if(changes.Label == null)
						{
							changes.Label = new MultiviewerLabelData();
						}

						// Custom text is consumed only if ShowCustomLabel is now true, which may
						// be the view's existing value when that field was omitted. Otherwise the
						// next token is read as the position. The text is one verbatim token,
						// ending at the next delimiter.
						if (changes.ShowCustomLabel && args.Length > viArg)
                        {
                            changes.Label.CustomText = args[viArg++];
                        }

                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            changes.Label.Position = (MultiviewerLabelPosition)i;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }

                        double v;
                        if (TryParse(args, viArg++, out v, out failed))
                        {
                            changes.Label.FontSize = v;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }

                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            changes.Label.Bold = i > 0;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }

                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            changes.Label.Italic = i > 0;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }

                        if (TryParse(args, viArg++, out i, out failed))
                        {
                            changes.Label.SeparatorLine = i > 0;
                        }
                        else if (failed)
                        {
                            result = StringCommandError.ArgValue;
                            goto END_TRY;
                        }

                        // A colour is read only when three more tokens remain; with one or two
                        // left it is skipped silently. Each component must parse as a byte, 0 to
                        // 255. Example: with viArg 12 and 15 tokens, indices 12 to 14 give the
                        // foreground colour and the background colour is skipped.
                        if (args.Length > viArg + 2)
                        {
                            if (byte.TryParse(args[viArg++], out red)
                                && byte.TryParse(args[viArg++], out green)
                                && byte.TryParse(args[viArg++], out blue))
                            {
                                changes.Label.ForegroundColor = (uint)new Color(red, green, blue);
                            }
                            else
                            {
                                result = StringCommandError.ArgValue;
                                goto END_TRY;
                            }
                        }

                        if (args.Length > viArg + 2)
                        {
                            if (byte.TryParse(args[viArg++], out red)
                                && byte.TryParse(args[viArg++], out green)
                                && byte.TryParse(args[viArg++], out blue))
                            {
                                changes.Label.BackgroundColor = (uint)new Color(red, green, blue);
                            }
                            else
                            {
                                result = StringCommandError.ArgValue;
                                goto END_TRY;
                            }
                        }
                    }

					// If this output is in Source Adjust mode, exit it
					// this action will restore the output to the status quo prior to source adjust
					if(sys.IsOutputConfiguringSource(outputId))
                    {
						sys.ExitSourceConfiguration();
					}

                    // CopyFrom writes the staged values into the view held by config, and only
                    // after that is config passed to UpdateMultiviewerConfig.
                    view.CopyFrom(changes);
                    sys.UpdateMultiviewerConfig(config);

                    result = StringCommandError.Success;
                }
                catch (Exception e)
                {
                    // Exceptions from the lookups or sys calls are reported as Execution, distinct
                    // from the ArgValue used for parse and lookup failures.
                    TraceQueue.Warn(this, string.Format(e.GetType().Name + " occurred while processing " + args[0] + " message request: " + e.Message));
                    result = StringCommandError.Execution;
                }
            }
            END_TRY:

            return result;
        }

        /// <summary>
        /// Replies with one output's multiviewer layout as flat tokens. It starts with background
        /// R, G and B and the view count. Then, for each view in ascending Id order, it writes
        /// eleven fields: id, view type as int, source number, left, top, width, height, border
        /// thickness and border R, G and B. Every token, the last included, is followed by the
        /// delimiter. Example: one view gives 3 + 1 + 11 = 15 tokens, and a null or empty Views
        /// gives 4 tokens ending in 0.
        /// </summary>
        private StringCommandError mvqo_Handler(string cmd, ref string responseData)
        {
            string[] args = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

            StringCommandError result;
            if (args == null || args.Length < 2)
            {
                result = StringCommandError.ArgCount;
            }
            else
            {
                try
                {
                    int outputId;
                    if (!int.TryParse(args[1], out outputId))
                    {
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    OutputBase output = sys.HAL.Outputs[outputId];
                    if (output == null)
                    {
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    MultiviewerConfigData config = sys.GetMultiviewerConfig(output.FrameID, output.PortID);
                    if (config == null)
                    {
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    char delimiter = cmdDelimiter[0];
                    FENVAVEL.Drawing.Color backgroundColor = new FENVAVEL.Drawing.Color(config.BackgroundColor);
                    string data = $"{backgroundColor.R}{delimiter}{backgroundColor.G}{delimiter}{backgroundColor.B}{delimiter}";

                    int viewCount = config.Views?.Count() ?? 0;
                    data += $"{viewCount}{delimiter}";
                    if (viewCount > 0)
                    {
                        foreach (MultiviewerViewData view in config.Views.OrderBy(v => v.Id))
                        {
                            data += $"{view.Id}{delimiter}";
                            data += $"{(int)view.ViewType}{delimiter}";
                            data += $"{getViewSourceNumber(view)}{delimiter}";
                            data += $"{view.Left}{delimiter}";
                            data += $"{view.Top}{delimiter}";
                            data += $"{view.Width}{delimiter}";
                            data += $"{view.Height}{delimiter}";
                            data += $"{view.BorderThickness}{delimiter}";
                            // backgroundColor is reused here to unpack each view's border colour.
                            backgroundColor = new FENVAVEL.Drawing.Color(view.BorderColor);
                            data += $"{backgroundColor.R}{delimiter}{backgroundColor.G}{delimiter}{backgroundColor.B}{delimiter}";
                        }
                    }

                    responseData = data;
                    result = StringCommandError.Success;
                }
                catch (Exception e)
                {
                    TraceQueue.Warn(this, string.Format(e.GetType().Name + " occurred while processing " + args[0] + " message request: " + e.Message));
                    result = StringCommandError.Execution;
                }
            }
            END_TRY:

            return result;
        }

        /// <summary>
        /// Sets large tiles on an operator monitor from monitor id, first index and at least one
        /// id. A non-integer token throws and becomes Execution, while a false return from sys
        /// becomes ArgValue. Repeated delimiters leave empty tokens, which fail to parse. More than
        /// 97 ids leave spaces inside the last token, because the split stops at 100 tokens.
        /// </summary>
        private StringCommandError omsl_Handler(string cmd, ref string responseData)
        {
            string[] args = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

            StringCommandError result;
            if (args == null || args.Length < 4)
            {
                result = StringCommandError.ArgCount;
            }
            else
            {
                try
                {
                    int monitorId = int.Parse(args[1]);
                    int firstIndex = int.Parse(args[2]);
                    int[] ids = args.Skip(3).Select(s => int.Parse(s)).ToArray();

                    if (!sys.SetOpMonLargeTiles(monitorId, firstIndex, ids))
                    {
                        TraceQueue.Error(this, $"Failed to Set OpMon[{monitorId}] Large Tiles: first index {firstIndex} to {string.Join(",", ids)}");
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    result = StringCommandError.Success;
                }
                catch (Exception e)
                {
                    TraceQueue.Error(this, "Exception processing Set OpMon Large Tiles" + e.Message);
                    result = StringCommandError.Execution;
                }
            }
            END_TRY: 

            return result;
        }

        /// <summary>
        /// Same argument layout and error mapping as the large-tile handler, but calls
        /// SetOpMonSmallTiles.
        /// </summary>
        private StringCommandError omss_Handler(string cmd, ref string responseData)
        {
            string[] args = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

            StringCommandError result;
            if (args == null || args.Length < 4)
            {
                result = StringCommandError.ArgCount;
            }
            else
            {
                try
                {
                    int monitorId = int.Parse(args[1]);
                    int firstIndex = int.Parse(args[2]);
                    int[] ids = args.Skip(3).Select(s => int.Parse(s)).ToArray();

                    if (!sys.SetOpMonSmallTiles(monitorId, firstIndex, ids))
                    {
                        TraceQueue.Error(this, $"Failed to Set OpMon[{monitorId}] Small Tiles: first index {firstIndex} to {string.Join(",", ids)}");
                        result = StringCommandError.ArgValue;
                        goto END_TRY;
                    }

                    result = StringCommandError.Success;
                }
                catch (Exception e)
                {
                    TraceQueue.Error(this, "Exception processing Set OpMon Small Tiles" + e.Message);
                    result = StringCommandError.Execution;
                }
            }
            END_TRY: 

            return result;
        }

        /// <summary>
        /// Sets one operator-monitor row from monitor id, row and four integers passed in order to
        /// RectangleI. Any row other than 0 also needs an offset. This handler returns directly
        /// instead of jumping to a shared exit.
        /// </summary>
        private StringCommandError omsd_Handler(string cmd, ref string responseData)
        {
            string[] args = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

            if (args == null || args.Length < 7)
            {
                return StringCommandError.ArgCount;
            }

            try
            {
                int monitorId = int.Parse(args[1]);
                int row = int.Parse(args[2]);
                RectangleI rect = new RectangleI(int.Parse(args[3]), int.Parse(args[4]), int.Parse(args[5]), int.Parse(args[6]));

                ushort offset = 0;
                // Row 0 keeps offset 0 and ignores any eighth token. Other rows, negative ones
                // included, require a ushort; a value outside 0 to 65535 throws and becomes
                // Execution.
                if(row != 0)
                {
                    if (args.Length < 8)
                    {
                        return StringCommandError.ArgCount;
                    }

                    offset = ushort.Parse(args[7]);
                }

                if (!sys.SetOpMonDimensions(monitorId, row, rect, offset))
                {
                    TraceQueue.Error(this, $"Failed to Set OpMon[{monitorId}] Dimensions: row {row}, rect {rect}, offset {offset}", ", sourceIds)}");
                    return StringCommandError.ArgValue;
                }

                return StringCommandError.Success;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, "Exception processing Set OpMon Dimensions" + e.Message);
                return StringCommandError.Execution;
            }
        }

		/// <summary>
		/// RestartSystemMgr restarts in process, calling Shutdown(false), Post and AppInit in that
		/// order, without saving or using restartProvider. Every other mode saves first and then
		/// defers to the base. The base schedules a delayed exit or reboot for the modes it handles
		/// and returns ArgValue for the rest, so an unhandled mode still saves.
		/// </summary>
		protected override StringCommandError processRestart(ShutdownMode mode)
		{
            try
            {
                if (mode == ShutdownMode.RestartSystemMgr)
                {
					sys.Shutdown(false);
                    sys.Post();
					sys.AppInit();

					return StringCommandError.Success;
                }

                sys.Save();
                return base.processRestart(mode);
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, "Exception processing restart command: " + e.Message);
                return StringCommandError.Execution;
            }
        }

		/// <summary>
		/// Follows a command-key register to its CommandKey through the register's LookupID and
		/// returns its ScriptID. It returns -1 when sys is null or either lookup finds nothing.
		/// </summary>
		protected int getScriptID(int registerID)
		{
			if( sys == null)
				return -1;

			Register register = sys.RegDataMap.GetRegister(RegTypes.CmdKey, registerID);
			if (register == null)
				return -1;

			CommandKey key = sys.GetCommandKey(register.LookupID);
			if (key == null)
				return -1;

			return key.ScriptID;
		}

        // Find the smallest layer not currently assigned
        private int getUnusedLayer(IList<int> usedLayers, int layerCount, List<int> reservedLayers)
        {
            // Returns the first index from 0 to layerCount - 1 that is in neither usedLayers nor
            // reservedLayers. It returns -1 if there is none or layerCount is zero or less.
            // Example: used {0, 2}, reserved {1} and count 4 give 3.
            for (int i = 0; i < layerCount; i++)
            {
                if (!usedLayers.Contains(i))
                {
                    if (!reservedLayers.Contains(i))
                        return i;
                }
            }

            return -1;
        }

		/// <summary>
		/// Returns the Id of the register that GetFirstRegisterByLookupID finds, or -1. A null
		/// register list for the type also gives -1.
		/// </summary>
		private int getRegisterID(RegTypes type, int lookupID)
		{
			SortedCollection<Register> regList = sys.GetRegisterList(type);
			if (regList == null)
				return -1;

			Register register = sys.RegDataMap.GetFirstRegisterByLookupID(type, lookupID);
			if (register == null)
				return -1;

			return register.Id;
		}

		/// <summary>
		/// Save exceptions are logged and reported as Execution instead of propagating.
		/// </summary>
		protected virtual StringCommandError processSave()
        {
            try
            {
                sys.Save();
                return StringCommandError.Success;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, "Exception saving systemMgr: " + e.Message);
                return StringCommandError.Execution;
            }
        }

        /// <summary>
        /// Maps -1 to 1 onto 0 to widthOrHeight, truncating toward zero. Example: with 1920, -1
        /// gives 0, 0 gives 960, 0.5 gives 1440 and 1 gives 1920. Nothing clamps inputs outside
        /// that range.
        /// </summary>
        protected int convertRelativeToPixel(float position, int widthOrHeight)
        {
            return (int)((1.0f + position) * widthOrHeight / 2.0f);
        }

        /// <summary>
        /// Inverse of convertRelativeToPixel: 960 of 1920 gives 0. Because the arithmetic is float,
        /// a widthOrHeight of 0 yields infinity or NaN rather than throwing.
        /// </summary>
        protected float convertAbsoluteToRelative(float position, float widthOrHeight)
        {
            return position * 2.0f / widthOrHeight - 1.0f;
        }

        /// <summary>
        /// Codes outside the listed set, 2, 3, 8 and 9 included, return false and leave regType as
        /// the caller passed it.
        /// </summary>
        protected bool getRegTypeByLookupID(int regTypeID, ref RegTypes regType)
        {
            switch (regTypeID)
            {
                case 0:
                    regType = RegTypes.Effect;
                    return true;
                case 1:
                    regType = RegTypes.DDR;
                    return true;
                case 4:
                    regType = RegTypes.CmdKey;
                    return true;
                case 5:
                    regType = RegTypes.Treat;
                    return true;
                case 6:
                    regType = RegTypes.Source;
                    return true;
                case 7:
                    regType = RegTypes.FuncKey;
                    return true;
                case 10:
                    regType = RegTypes.Still;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true with value set when the token exists and parses. It returns false with
        /// failed false when index is past the end. It returns false with failed true, value 0,
        /// when the token is not an integer.
        /// </summary>
        protected bool TryParse(string[] args, int index, out int value, out bool failed)
        {
            if (index < args.Length)
            {
                failed = !int.TryParse(args[index], out value);
                return !failed;
            }
            else
            {
                value = 0;
                failed = false;
                return false;
            }
        }

        /// <summary>
        /// Double version with the same three outcomes; double.TryParse follows the current
        /// culture, so the accepted decimal separator depends on it.
        /// </summary>
        protected bool TryParse(string[] args, int index, out double value, out bool failed)
        {
            if (index < args.Length)
            {
                failed = !double.TryParse(args[index], out value);
                return !failed;
            }
            else
            {
                value = 0;
                failed = false;
                return false;
            }
        }

        /// <summary>
        /// Returns PixelSpaceId, InputNumber or OutputNumber depending on the view subtype, or -1
        /// for any other view; mvqo writes it as each view's third field.
        /// </summary>
        internal static int getViewSourceNumber(MultiviewerViewData view)
        {
            if (view is MultiviewerViewViData viView)
            {
                return viView.PixelSpaceId;
            }

            if (view is MultiviewerViewInputData inView)
            {
                return inView.InputNumber;
            }

            if (view is MultiviewerViewOutputData outView)
            {
                return outView.OutputNumber;
            }

            return -1;
        }
    }
}
