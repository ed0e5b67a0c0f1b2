/*
 * Handles text commands that save an output, input or layer to an image file, report frame and
 * server details, and edit the multiviewer views of an output port. Each handler splits the
 * command with cmdDelimiter, checks the token count, parses integers and calls into sys. The
 * outcome maps to a StringCommandError: ArgCount for too few tokens, ArgValue for unparsable or
 * unknown values or a false result from sys, and Execution for a caught exception. The multiviewer
 * handlers follow one sequence. They resolve the output, fetch its multiviewer config by frame and
 * port, and leave source configuration if this output is in it. They then change the views and
 * push the whole config back with UpdateMultiviewerConfig.
 */
using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using System;
using System.Collections.Concurrent;
using System.Linq;
using Calrevel.Common;
using Calrevel.Extensions;
using Calrevel.Net;
using Calrevel.SystemManager;

namespace Calrevel.CommandProcessor
{
    public partial class StringCommandProcessor : StringCommandProcessorBase
    {
        #region Handlers
        #region FW3XGUIName System

        /// <summary>
        /// Reads the output id from the second token and the file name from the third, and ignores
        /// any later tokens. A false result from CaptureOutputToImage is reported as ArgValue, the
        /// same code as an unparsable id, so a caller cannot tell the two apart.
        /// </summary>
        private StringCommandError coi_Handler(string cmd, ref string responseData)
        {
            // Split stops at MAX_VALUES_IN_COMMAND_STRING pieces, and everything after that point
            // stays joined in the last piece, delimiters included.
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            // Three tokens are the minimum: the command word, the id and the file name.
            if ((parts != null) && (parts.Length >= 3))
            {
                if (int.TryParse(parts[1], out int id) == false)
                    return StringCommandError.ArgValue;

                string filename = parts[2];
                if (filename.IsNullOrEmpty())
                    return StringCommandError.ArgValue;

                try
                {
                    // Only an exception counts as Execution; a capture that merely reports failure
                    // is ArgValue.
                    return (sys.CaptureOutputToImage(id, filename)) ? StringCommandError.Success : StringCommandError.ArgValue;
                }
                catch (Exception ex)
                {
                    TraceQueue.Error(this, $"Exception capturing output to image: {ex.Message}");
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }
        #endregion
        #region FW3XGUINAME MATRIX

        /// <summary>
        /// Same shape as the output capture, but the id names an input and is passed to
        /// CaptureInputToImage unchanged, with no offset.
        /// </summary>
        private StringCommandError cii_Handler(string cmd, ref string responseData)
        {
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            if ((parts != null) && (parts.Length >= 3))
            {
                if (int.TryParse(parts[1], out int id) == false)
                    return StringCommandError.ArgValue;

                string filename = parts[2];
                if (filename.IsNullOrEmpty())
                    return StringCommandError.ArgValue;

                try
                {
                    return (sys.CaptureInputToImage(id, filename)) ? StringCommandError.Success : StringCommandError.ArgValue;
                }
                catch (Exception ex)
                {
                    TraceQueue.Error(this, $"Exception capturing input to image: {ex.Message}");
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }
        #endregion
        #region FW3XGUIName CANVAS

        /// <summary>
        /// Layer variant of the capture commands. It differs from the output and input forms only
        /// in shifting the id by LayerIdOffset before the call.
        /// </summary>
        private StringCommandError cli_Handler(string cmd, ref string responseData)
        {
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            if ((parts != null) && (parts.Length >= 3))
            {
                if (int.TryParse(parts[1], out int id) == false)
                    return StringCommandError.ArgValue;

                // Client layer numbers are shifted here before they reach sys, as in the other
                // layer commands of this class. The output and input captures apply no such shift.
                // For example, if LayerIdOffset were 1, client layer 0 would reach
                // CaptureLayerToImage as layer 1.
                id += LayerIdOffset;

                string filename = parts[2];
                if (filename.IsNullOrEmpty())
                    return StringCommandError.ArgValue;

                try
                {
                    return (sys.CaptureLayerToImage(id, filename)) ? StringCommandError.Success : StringCommandError.ArgValue;
                }
                catch (Exception ex)
                {
                    TraceQueue.Error(this, $"Exception capturing layer to image: {ex.Message}");
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }
        #endregion

        #region RSS (Reset Stereo Signal) Unique to Calrevel

        /// <summary>
        /// Takes no arguments and never splits the command text, so any trailing tokens are
        /// ignored. Success only means ResetStereoSignal returned without throwing.
        /// </summary>
        private StringCommandError rss_Handler(string cmd, ref string responseData)
        {
            try
            {
                sys.ResetStereoSignal();
                return StringCommandError.Success;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, $"Exception reseting stereo signal: {ex.Message}");
                return StringCommandError.Execution;
            }
        }
        #endregion

        #region RuntimeFrameInfo

        /// <summary>
        /// Builds one flat reply joined by the first delimiter char. It holds the HAL type, the
        /// frame count, the fixed field count 9, then nine fields per frame in HAL order. A reader
        /// therefore walks 3 + 9 × frames tokens; for example, two frames give 21 tokens.
        /// </summary>
        private StringCommandError rfi_handler(string cmd, ref string responseData)
        {
            var infos = new System.Collections.Generic.List<object>
            {
                sys.HAL.Type,
                sys.HAL.Frames.Count,
                9 // Data chunks per frame below
            };

            // The 9 placed in the header must equal the number of Add calls in this loop. Adding
            // or removing a field here without changing it would misalign every frame after the
            // first for a reader.
            foreach (var frameInfo in sys.HAL.Frames)
            {
                // GetServerInfo may give null for a frame. The address and version then go out as
                // empty strings, so each frame still contributes exactly nine fields.
                ServerInfo serverInfo = sys.GetServerInfo(frameInfo.FrameGuid);

                infos.Add(frameInfo.FrameID);
                infos.Add(frameInfo.FrameGuid);
                infos.Add(frameInfo.Model);
                infos.Add(frameInfo.ModelRevision);
                infos.Add(frameInfo.InputCount);
                infos.Add(frameInfo.OutputCount);
                infos.Add(frameInfo.LayerCount);
                infos.Add(serverInfo?.Address?.ToString() ?? string.Empty);
                infos.Add(serverInfo?.Version?.ToString() ?? string.Empty);
            }

            // Each object is formatted with its ToString. Only the first char of cmdDelimiter is
            // used as the separator.
            responseData = string.Join(cmdDelimiter[0].ToString(), infos);
            return StringCommandError.Success;
        }
        #endregion
        #region MVCA, MVAS, MVAC, MVKF

        /// <summary>
        /// Clears every view from the output's multiviewer config and needs only the output id.
        /// When the config has no views, nothing is written back, but Success is still returned.
        /// </summary>
        private StringCommandError mvca_Handler(string cmd, ref string responseData)
        {
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            if ((parts != null) && (parts.Length >= 2))
            {
                try
                {
                    if (int.TryParse(parts[1], out int outId) == false)
                        return StringCommandError.ArgValue;
                    OutputBase output = sys.HAL.Outputs[outId];
                    if (output == null)
                        return StringCommandError.ArgValue;

                    var config = sys.GetMultiviewerConfig(output.FrameID, output.PortID);
                    if (config == null)
                        return StringCommandError.ArgValue;

                    // Source configuration on this output is ended before the config is changed.
                    // Every multiviewer edit below repeats this check at the point where it starts
                    // writing.
                    if (sys.IsOutputConfiguringSource(outId))
                        sys.ExitSourceConfiguration();

                    // Views may be null. The ?.Any() == true test treats null and empty alike and
                    // skips the update for both.
                    if (config.Views?.Any() == true)
                    {
                        config.Views = Enumerable.Empty<MultiviewerViewViData>();
                        sys.UpdateMultiviewerConfig(config);
                    }

                    return StringCommandError.Success;
                }
                catch (Exception ex)
                {
                    // Any exception thrown while resolving the output or updating the config is
                    // logged as a warning with its type name and the command word, and is reported
                    // as Execution.
                    TraceQueue.Warn(this, string.Format(ex.GetType().Name + " occurred while processing " + parts[0] + " message request: " + ex.Message));
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }

        /// <summary>
        /// Adds one view to an output's multiviewer and replies with the new view's id. Seven
        /// values are required: output, view type, source id, left, top, width and height. Optional
        /// values follow: a section rectangle (Program or Preview with a negative source), a border
        /// thickness, and a red, green and blue border colour. All optional fields are positional,
        /// so a colour can only be given after a thickness token.
        /// </summary>
        private StringCommandError mvas_Handler(string cmd, ref string responseData)
        {
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            if ((parts != null) && (parts.Length >= 8))
            {
                // partIdx only moves forward. Each branch below leaves it where the next optional
                // read must start, so branch order and read order must stay in step.
                int partIdx = 1;

                try
                {
                    if (int.TryParse(parts[partIdx++], out int outId) == false)
                        return StringCommandError.ArgValue;
                    if (int.TryParse(parts[partIdx++], out int type) == false)
                        return StringCommandError.ArgValue;
                    if (int.TryParse(parts[partIdx++], out int sourceId) == false)
                        return StringCommandError.ArgValue;
                    if (int.TryParse(parts[partIdx++], out int left) == false)
                        return StringCommandError.ArgValue;
                    if (int.TryParse(parts[partIdx++], out int top) == false)
                        return StringCommandError.ArgValue;
                    if (int.TryParse(parts[partIdx++], out int width) == false)
                        return StringCommandError.ArgValue;
                    if (int.TryParse(parts[partIdx++], out int height) == false)
                        return StringCommandError.ArgValue;

                    OutputBase output = sys.HAL.Outputs[outId];
                    if (output == null)
                        return StringCommandError.ArgValue;

                    var config = sys.GetMultiviewerConfig(output.FrameID, output.PortID);
                    if (config == null)
                        return StringCommandError.ArgValue;

                    // The frame's FrameAOR is the bound that both the pixel space check and the
                    // section check below measure against.
                    RectangleI originRect = output.FrameConfig.FrameAOR;

                    // Existing views are copied into a new list, and the new view is added to that
                    // list only after every check has passed.
                    var views = config?.Views?.ToList() ?? new System.Collections.Generic.List<MultiviewerViewData>();
                    // The new id is chosen by GetFirstAvailableValue over the ids already in use.
                    // It is picked before validation but only becomes visible if the view is
                    // stored.
                    int viewId = views.Select(v => v.Id).GetFirstAvailableValue();
                    MultiviewerViewData newView;

                    // The raw integer is cast without a range check. A value matching none of the
                    // handled ViewType members reaches the final else and returns ArgValue.
                    ViewType viewType = (ViewType)type;
                    if ((viewType == ViewType.Program) || (viewType == ViewType.Preview))
                    {
                        // A config may hold at most one Program-like view (Program or Output) and
                        // one Preview-like view (Preview or Input). A second request in either
                        // slot is refused.
                        if (((viewType == ViewType.Program) && views.Any(v => (v.ViewType == ViewType.Program) || (v.ViewType == ViewType.Output))) ||
                            ((viewType == ViewType.Preview) && views.Any(v => (v.ViewType == ViewType.Preview) || (v.ViewType == ViewType.Input))))
                            return StringCommandError.ArgValue;

                        if (sourceId > -1)
                        {   // Multiviewer View uses input id. Verify a pixelspace id associated with that input exists
                            PixelSpace ps = sys.GetPixelSpace(sourceId);
                            // The pixel space only has to overlap the frame area (IntersectsWith),
                            // not lie fully inside it.
                            if ((ps == null) || !originRect.IntersectsWith(ps.Rect))
                                return StringCommandError.ArgValue;

                            // Check to make sure multiviewer view type is consistent with pixelspace type
                            if (ps.IsProgram && (viewType == ViewType.Preview))
                                ps = sys.GetPreviewPixelSpace(ps.Id);
                            else if (ps.IsPreview && (viewType == ViewType.Program))
                                ps = sys.GetProgramPixelSpace(ps.Id);

                            // When the view type asks for the other side of a program/preview pair
                            // and GetPreviewPixelSpace or GetProgramPixelSpace finds none, the
                            // command fails with ArgValue.
                            if (ps == null)
                                return StringCommandError.ArgValue;

                            // The section copies the chosen pixel space's rectangle, and the label
                            // shows its DisplayName.
                            newView = new MultiviewerViewViData()
                            {
                                Id = viewId,
                                ViewType = viewType,
                                Label = new MultiviewerLabelData() { CustomText = ps.DisplayName },
                                Left = left, Top = top,
                                Width = width, Height = height,
                                SectionType = ViSectionType.PixelSpace,
                                PixelSpaceId = ps.Id,
                                SectionLeft = ps.Rect.X,
                                SectionTop = ps.Rect.Y,
                                SectionWidth = ps.Rect.Width,
                                SectionHeight = ps.Rect.Height
                            };
                        }
                        else
                        {   // Multiviewer View uses section within a pixelspace
                            // Four section values must follow the seven required ones. With
                            // partIdx at 8, the command needs at least 12 tokens, otherwise
                            // ArgCount.
                            if (parts.Length < partIdx + 4)
                                return StringCommandError.ArgCount;
                            // Unlike the pixel space case, a free section must lie wholly inside
                            // FrameAOR, because Contains is used here rather than IntersectsWith.
                            if ((int.TryParse(parts[partIdx++], out int sectLeft) == false) ||
                                (int.TryParse(parts[partIdx++], out int sectTop) == false) ||
                                (int.TryParse(parts[partIdx++], out int sectWidth) == false) ||
                                (int.TryParse(parts[partIdx++], out int sectHeight) == false) ||
                                (originRect.Contains(new RectangleI(sectLeft, sectTop, sectWidth, sectHeight)) == false))
                                return StringCommandError.ArgValue;

                            // A free section gets no Label, unlike every other view type created
                            // here.
                            newView = new MultiviewerViewViData()
                            {
                                Id = viewId,
                                ViewType = viewType,
                                Left = left, Top = top,
                                Width = width, Height = height,
                                SectionType = ViSectionType.Section,
                                SectionLeft = sectLeft,
                                SectionTop = sectTop,
                                SectionWidth = sectWidth,
                                SectionHeight = sectHeight
                            };
                        }
                    }
                    else if (viewType == ViewType.Input)
                    {
                        // The source must be one of the input ids of the multiviewer output's own
                        // frame.
                        if (sys.GetInputIDs(output.FrameID).Contains(sourceId) == false)
                            return StringCommandError.ArgValue;
                        // Several Input views may coexist, but none may be added while a Preview
                        // view exists.
                        if (views.Any(v => v.ViewType == ViewType.Preview))
                            return StringCommandError.ArgValue;

                        // The label is one-based while InputNumber stays zero-based; for example,
                        // source 0 is labelled Input 1.
                        newView = new MultiviewerViewInputData()
                        {
                            Id = viewId,
                            Label = new MultiviewerLabelData() { CustomText = $"Input {sourceId + 1}" },
                            Left = left, Top = top,
                            Width = width, Height = height,
                            InputNumber = sourceId
                        };
                    }
                    else if (viewType == ViewType.Output)
                    {
                        if (views.Any(v => ((v.ViewType == ViewType.Program) ||
                                            (v.ViewType == ViewType.Output))))
                            return StringCommandError.ArgValue;

                        // The watched output must exist and sit on the same frame as the
                        // multiviewer output.
                        OutputBase out2 = sys.HAL.Outputs[sourceId];
                        if ((out2 == null) ||
                            (out2.FrameID != output.FrameID))
                            return StringCommandError.ArgValue;

                        // A 90 or 270 degree rotation swaps the reported source size. For example,
                        // an output with HActive 1920 and VActive 1080 rotated 90 degrees is given
                        // as 1080 wide and 1920 high.
                        bool sourceSwap = ((out2.Config is IOutputConfigRotation rotConfig) &&
                                           ((rotConfig.Rotation == RotationMode.Rotate90) ||
                                            (rotConfig.Rotation == RotationMode.Rotate270)));

                        newView = new MultiviewerViewOutputData()
                        {
                            Id = viewId,
                            Label = new MultiviewerLabelData() { CustomText = $"Output {sourceId + 1}" },
                            Left = left, Top = top,
                            Width = width, Height = height,
                            OutputNumber = sourceId,
                            SourceWidth = (sourceSwap) ? out2.Config.VActive : out2.Config.HActive,
                            SourceHeight = (sourceSwap) ? out2.Config.HActive : out2.Config.VActive
                        };
                    }
                    else
                        return StringCommandError.ArgValue;

                    // Judging by how its result and error flag are used here, true means a
                    // thickness was read. False with error means the token is present but bad, and
                    // false without error leaves the default thickness. partIdx advances either
                    // way.
                    if (TryParse(parts, partIdx++, out int thickness, out bool error))
                        newView.BorderThickness = thickness;
                    else if (error)
                        return StringCommandError.ArgValue;

                    // A colour is read only when at least three tokens remain from partIdx; with
                    // partIdx at 9 that needs a Length of 12 or more. One or two leftover tokens
                    // are ignored without error.
                    if (parts.Length > (partIdx + 2))
                    {
                        // Each channel must parse as a byte (0 to 255). The three are packed
                        // through Color and stored as a uint.
                        if (byte.TryParse(parts[partIdx++], out byte cr) &&
                            byte.TryParse(parts[partIdx++], out byte cg) &&
                            byte.TryParse(parts[partIdx++], out byte cb))
                            newView.BorderColor = (uint)new Color(cr, cg, cb);
                        else
                            return StringCommandError.ArgValue;
                    }

                    // Source configuration is ended only after all validation, so a refused
                    // request leaves it running.
                    if (sys.IsOutputConfiguringSource(outId))
                        sys.ExitSourceConfiguration();

                    // Assigning the list back to config.Views and then calling
                    // UpdateMultiviewerConfig is what makes the new view take effect.
                    views.Add(newView);
                    config.Views = views;
                    sys.UpdateMultiviewerConfig(config);

                    responseData = viewId.ToString();   // When adding a new view, Mgr provides the new view's id in the response data
                    return StringCommandError.Success;
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, string.Format(ex.GetType().Name + " occurred while processing " + parts[0] + " message request: " + ex.Message));
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }

        /// <summary>
        /// Points an existing input view at another input. The tokens are output, view id and
        /// source id. Only MultiviewerViewInputData views are searched, so the id of a program,
        /// preview or output view gives ArgValue.
        /// </summary>
        private StringCommandError mvac_Handler(string cmd, ref string responseData)
        {
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            if ((parts != null) && (parts.Length >= 4))
            {
                try
                {
                    if ((int.TryParse(parts[1], out int outId) == false) ||
                        (int.TryParse(parts[2], out int viewId) == false) ||
                        (int.TryParse(parts[3], out int sourceId) == false))
                        return StringCommandError.ArgValue;

                    OutputBase output = sys.HAL.Outputs[outId];
                    if (output == null)
                        return StringCommandError.ArgValue;

                    if (sys.GetInputIDs(output.FrameID).Contains(sourceId) == false)   // This isn't really a rule. We could store any value they want. But it's the way the GUI works currently
                        return StringCommandError.ArgValue;

                    var config = sys.GetMultiviewerConfig(output.FrameID, output.PortID);
                    if (config == null)
                        return StringCommandError.ArgValue;

                    var view = config.Views.OfType<MultiviewerViewInputData>().FirstOrDefault(v => v.Id == viewId);
                    if (view == null)
                        return StringCommandError.ArgValue;

                    if (sys.IsOutputConfiguringSource(outId))
                        sys.ExitSourceConfiguration();

                    // The view is changed in place inside config, so the update call sends it
                    // without the view list being rebuilt.
                    view.InputNumber = sourceId;
                    sys.UpdateMultiviewerConfig(config);

                    return StringCommandError.Success;
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, string.Format(ex.GetType().Name + " occurred while processing " + parts[0] + " message request: " + ex.Message));
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }

        /// <summary>
        /// Edits the geometry and border of an existing view of any type. Output and view id come
        /// first. They are followed by optional left, top, width, height and thickness, then an
        /// optional red, green and blue triple, and each present token overwrites one field.
        /// </summary>
        private StringCommandError mvkf_Handler(string cmd, ref string responseData)
        {
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            if ((parts != null) && (parts.Length >= 4))
            {
                try
                {
                    if ((int.TryParse(parts[1], out int outId) == false) ||
                        (int.TryParse(parts[2], out int viewId) == false))
                        return StringCommandError.ArgValue;

                    OutputBase output = sys.HAL.Outputs[outId];
                    if (output == null)
                        return StringCommandError.ArgValue;

                    var config = sys.GetMultiviewerConfig(output.FrameID, output.PortID);
                    if (config == null)
                        return StringCommandError.ArgValue;

                    var view = config?.Views?.FirstOrDefault(v => v.Id == viewId);
                    if (view == null)
                        return StringCommandError.ArgValue;

                    // Edits are collected on the result of RecursiveMemberwiseClone. A bad token
                    // part way through therefore returns ArgValue without touching the stored
                    // view, and only CopyFrom, after all parsing, moves the changes across.
                    var changes = view.RecursiveMemberwiseClone();

                    // partIdx advances by one per field even when a token is absent, so each field
                    // keeps a fixed position. Left is always the fourth token and thickness the
                    // eighth.
                    int partIdx = 3;
                    if (TryParse(parts, partIdx++, out int left, out bool error))
                        changes.Left = left;
                    else if (error)
                        return StringCommandError.ArgValue;

                    if (TryParse(parts, partIdx++, out int top, out error))
                        changes.Top = top;
                    else if (error)
                        return StringCommandError.ArgValue;

                    if (TryParse(parts, partIdx++, out int width, out error))
                        changes.Width = width;
                    else if (error)
                        return StringCommandError.ArgValue;

                    if (TryParse(parts, partIdx++, out int height, out error))
                        changes.Height = height;
                    else if (error)
                        return StringCommandError.ArgValue;

                    if (TryParse(parts, partIdx++, out int thickness, out error))
                        changes.BorderThickness = thickness;
                    else if (error)
                        return StringCommandError.ArgValue;

                    // The colour starts at the ninth token and needs all three channels, so Length
                    // must be 11 or more. Shorter tails are ignored without error.
                    if (parts.Length > (partIdx + 2))
                    {
                        if (byte.TryParse(parts[partIdx++], out byte cr) &&
                            byte.TryParse(parts[partIdx++], out byte cg) &&
                            byte.TryParse(parts[partIdx++], out byte cb))
                            changes.BorderColor = (uint)new Color(cr, cg, cb);
                        else
                            return StringCommandError.ArgValue;
                    }

                    if (sys.IsOutputConfiguringSource(outId))
                        sys.ExitSourceConfiguration();

                    // CopyFrom writes the collected changes onto the view that lives inside
                    // config, which is then sent whole.
                    view.CopyFrom(changes);
                    sys.UpdateMultiviewerConfig(config);

                    return StringCommandError.Success;
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, string.Format(ex.GetType().Name + " occurred while processing " + parts[0] + " message request: " + ex.Message));
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }

        #endregion
        #region MVPL, MVPR

        /// <summary>
        /// Stores the output's current multiviewer config as an inactive config, passing the third
        /// token as given. A false result from AddInactiveMultiviewerConfig is ArgValue.
        /// </summary>
        private StringCommandError mvpl_Handler(string cmd, ref string responseData)
        {
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            if ((parts != null) && (parts.Length >= 3))
            {
                try
                {
                    if (int.TryParse(parts[1], out int id) == false)
                        return StringCommandError.ArgValue;
                    OutputBase output = sys.HAL.Outputs[id];
                    if (output == null)
                        return StringCommandError.ArgValue;
                    var config = sys.GetMultiviewerConfig(output.FrameID, output.PortID);
                    if (config == null)
                        return StringCommandError.ArgValue;

                    // Source configuration ends before the store is attempted, even if the store
                    // is then refused.
                    if (sys.IsOutputConfiguringSource(id))
                        sys.ExitSourceConfiguration();

                    if (sys.AddInactiveMultiviewerConfig(config, parts[2]))
                        return StringCommandError.Success;
                    else
                        return StringCommandError.ArgValue;

                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, string.Format(ex.GetType().Name + " occurred while processing " + parts[0] + " message request: " + ex.Message));
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }

        /// <summary>
        /// Loads a preset into the output's multiviewer, chosen by the integer in the third token.
        /// OpMon and SourceMon need nothing more, while Custom also reads a config key from the
        /// fourth token.
        /// </summary>
        private StringCommandError mvpr_Handler(string cmd, ref string responseData)
        {
            string[] parts = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
            if ((parts != null) && (parts.Length >= 3))
            {
                try
                {
                    if ((int.TryParse(parts[1], out int id) == false) ||
                        (int.TryParse(parts[2], out int type) == false))
                        return StringCommandError.ArgValue;
                    OutputBase output = sys.HAL.Outputs[id];
                    if (output == null)
                        return StringCommandError.ArgValue;
                    var config = sys.GetMultiviewerConfig(output.FrameID, output.PortID);
                    if (config == null)
                        return StringCommandError.ArgValue;

                    // Unlike the view edits, this runs before the preset type is checked, so even
                    // a refused request ends source configuration.
                    if (sys.IsOutputConfiguringSource(id))
                        sys.ExitSourceConfiguration();

                    // The integer is cast without a range check. Values matching none of the three
                    // branches fall through to ArgValue.
                    var presetType = (MultiviewerPresetType)type;
                    if (presetType == MultiviewerPresetType.OpMon)
                    {
                        if (sys.LoadMultiviewerOpMon(config.Id))
                            return StringCommandError.Success;
                        else
                            return StringCommandError.ArgValue;
                    }
                    else if (presetType == MultiviewerPresetType.SourceMon)
                    {
                        if (sys.LoadMultiviewerSourceMon(config.Id))
                            return StringCommandError.Success;
                        else
                            return StringCommandError.ArgValue;
                    }
                    else if (presetType == MultiviewerPresetType.Custom)
                    {
                        if (parts.Length < 4)
                            return StringCommandError.ArgCount;

                        var srcConfig = sys.GetMultiviewerConfig(parts[3]);
                        // Preset isn't available, they provided their own id, or the preset is for some other output port
                        if ((srcConfig == null) || (srcConfig.OutputPortId > -1))
                            return StringCommandError.ArgValue;

                        // The preset is applied by config Id, with the target config first and the
                        // source config second.
                        if (sys.LoadMultiviewerPreset(config.Id, srcConfig.Id))
                            return StringCommandError.Success;
                        else
                            return StringCommandError.ArgValue;
                    }

                    return StringCommandError.ArgValue;
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, string.Format(ex.GetType().Name + " occurred while processing " + parts[0] + " message request: " + ex.Message));
                    return StringCommandError.Execution;
                }
            }

            return StringCommandError.ArgCount;
        }
        #endregion
        #endregion
    }
}
