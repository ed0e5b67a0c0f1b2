/*
 * Drives a background mix effect on EVLEDEX hardware. Applying a background source places each
 * member input's display rectangle inside its pixel space; applying a still shows preloaded frame
 * buffers on the inputs of the source already on that mixer side. The source last applied to side
 * A and to side B is remembered, and it decides which inputs to reset when a side changes, which
 * config a still uses and which side is drawn on top. Content changes and mixer transparency
 * changes set a flag that the vertical interrupt handler consumes to rewrite background
 * transparency on every member input.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.Hardware.Echo
{
    public class BackgroundMixEffectEVLEDEX : BackgroundMixEffectBase
    {
        /// <summary>
        /// Holds the last value of MaxTransparency minus the B mixer transparency seen by the
        /// vertical interrupt handler, so it can tell when the mix has moved.
        /// </summary>
        private ushort lastTransparency;
        private BackgroundSource lastInputASourceContent;
        private BackgroundSource lastInputBSourceContent;
        /// <summary>
        /// Set when a source is applied or the mix moves, and cleared by the vertical interrupt
        /// handler after it pushes transparencies; it starts true so the first interrupt writes
        /// values.
        /// </summary>
        private bool changed = true;
        /// <summary>
        /// Null when the system HAL is not a HalEVLEDEX, and never assigned by the parameterless
        /// constructor; the still branch of OnApplyContent reads its loader.
        /// </summary>
        private readonly HalEVLEDEX _hal;

        public BackgroundMixEffectEVLEDEX()
            : base()
        {

        }
        public BackgroundMixEffectEVLEDEX(SystemMgr sys, BackgroundMixEffectConfig cfg)
            : base(sys, cfg)
        {
            _hal = sys.HAL as HalEVLEDEX;
        }

        public override bool ApplyContent(MixEffectBus bus, IVideoContent content)
        {
            if (content is BackgroundSource bkgdContent)
            {
                bool isInputATopInput = InputAIsTopInput();
                // True when A is on top and the Top bus is targeted, or when A is not on top and
                // another bus is targeted; in that case input B's still is checked, otherwise
                // input A's.
                bool shouldUnloadInputBStillFirst = (isInputATopInput && bus == MixEffectBus.Top) || (!isInputATopInput && bus != MixEffectBus.Top);
                // When the other side shows a still whose recorded background source has the same
                // Id as the incoming content, that still is first re-shown on the opposite input
                // and mixed over, with a 32 ms pause, before the base applies the new content.
                if (shouldUnloadInputBStillFirst && InputB is BackgroundStill still && lastInputBSourceContent?.Id == bkgdContent?.Id)
                {
                    if (!OnApplyContent(true, InputB))
                    {
                        TraceQueue.Warn(this, "Unable to swap still on input B to input A while applying background source ID {0} to input A", bkgdContent.Id);
                        return false;
                    }
                    Mix();
                    Thread.Sleep(32);
                }
                else if (!shouldUnloadInputBStillFirst && InputA is BackgroundStill stillB && lastInputASourceContent?.Id == bkgdContent?.Id)
                {
                    if (!OnApplyContent(false, InputA))
                    {
                        TraceQueue.Warn(this, "Unable to swap still on input A to input B while applying background source ID {0} to input B", bkgdContent.Id);
                        return false;
                    }
                    Mix();
                    Thread.Sleep(32);
                }

            }
            // Non-background content, and the cases where no still needs moving, go straight to
            // the base implementation.
            return base.ApplyContent(bus, content);
        }

        /// <summary>
        /// Returns false without touching inputs when the content is unsupported, its pixel space
        /// is missing, the still loader is busy or no usable source config exists; otherwise it
        /// updates the inputs and then defers to the base.
        /// </summary>
        protected override bool OnApplyContent(bool isInputA, IVideoContent content)
        {
            if (!IsSupportedContent(isInputA, content, out string reason))
            {
                TraceQueue.Warn(this, "Unable to apply content to Background Mix Effect: {0}", reason);
                return false;
            }

            if (content is BackgroundSource bkgdSource)
            {
                PixelSpace pixelSpace = _sys.GetPixelSpace(bkgdSource.PixelSpaceID);
                if (pixelSpace == null)
                {
                    TraceQueue.Warn(this, $"Background Source with ID {bkgdSource.Id} references PixelSpaceID {bkgdSource.PixelSpaceID} which was not found.  Unable to apply config.");
                    return false;
                }

                // Create background input configs and sro assign
                foreach (var kvp in bkgdSource.BackgroundInputs)
                {
                    // actual input id
                    int inputID = kvp.Key;
                    // The config is cloned so that offsetting its rectangle below leaves the
                    // shared BackgroundSource unchanged; a null config or a null input skips only
                    // that input.
                    var inputCfg = kvp.Value?.Clone();
                    if (inputCfg == null)
                    {
                        TraceQueue.Warn(this, $"Background input for channel index {inputID}, referenced by Background Source ID {bkgdSource.Id}, was null.  Unable to apply config.");
                        continue;
                    }

                    InputBase input = _sys.HAL.Inputs[inputID];
                    if (input == null)
                    {
                        TraceQueue.Warn(this, $"Input ID {inputID} referenced by Background Source ID {bkgdSource.Id} was null.  Unable to apply config.");
                        continue;
                    }

                    var displayRect = inputCfg.DisplayRect;
                    // Turns the pixel-space-relative rectangle into an absolute one. For example,
                    // rectangle (100, 50, 1920, 1080) in a pixel space at (3840, 0) becomes (3940,
                    // 50, 1920, 1080).
                    inputCfg.DisplayRect = new FENVAVEL.Drawing.RectangleI(displayRect.X + pixelSpace.Rect.X, displayRect.Y + pixelSpace.Rect.Y, displayRect.Width, displayRect.Height);

                    input.ApplyBackgroundSourceConfig(inputCfg);
                }

                if (isInputA)
                {
                    // Resets the inputs that this side's previous source used but the new one does
                    // not, and only then records the new source for the side.
                    ClearBackgroundSourceConfigOnInputs(lastInputASourceContent, bkgdSource);
                    lastInputASourceContent = bkgdSource;
                }
                else
                {
                    ClearBackgroundSourceConfigOnInputs(lastInputBSourceContent, bkgdSource);
                    lastInputBSourceContent = bkgdSource;
                }

                // Forces the next vertical interrupt to rewrite transparencies, because the set of
                // inputs on top or on the bottom may have changed.
                changed = true;
            }
            else if (content is BackgroundStill still)
            {
                // No still is shown while the loader is busy; the caller gets false.
                if (_hal.BackgroundStillLoader.LoadingActive)
                    return false;

                IReadOnlyDictionary<int, BackgroundSourceInput> inputConfigs = ImmutableDictionary<int, BackgroundSourceInput>.Empty;
                IReadOnlyDictionary<int, byte> indexes = ImmutableDictionary<int, byte>.Empty;

                if (isInputA)
                {
                    // With no source yet on this side, the first BackgroundSource in the system
                    // contents that is not held by side B and has this still loaded is applied
                    // first. That recursive call sets lastInputASourceContent, which the next
                    // lines read.
                    if (lastInputASourceContent == null)
                    {
                        var unusedConfig = _sys.BackgroundContents.OfType<BackgroundSource>().Where(bgs => bgs != lastInputBSourceContent && _hal.BackgroundStillLoader.IsStillLoaded(bgs, still))
                            .FirstOrDefault();
                        if (unusedConfig == null || !OnApplyContent(isInputA, unusedConfig))
                            return false;
                    }
                    inputConfigs = lastInputASourceContent.BackgroundInputs;
                    indexes = _hal.BackgroundStillLoader.GetFrameBufferIndexes(lastInputASourceContent, still);
                }
                else
                {
                    // Uses the same fallback as side A, this time excluding the source held by
                    // side A.
                    if (lastInputBSourceContent == null)
                    {
                        var unusedConfig = _sys.BackgroundContents.OfType<BackgroundSource>().Where(bgs => bgs != lastInputASourceContent && _hal.BackgroundStillLoader.IsStillLoaded(bgs, still))
                            .FirstOrDefault();
                        if (unusedConfig == null || !OnApplyContent(isInputA, unusedConfig))
                            return false;
                    }
                    inputConfigs = lastInputBSourceContent.BackgroundInputs;
                    indexes = _hal.BackgroundStillLoader.GetFrameBufferIndexes(lastInputBSourceContent, still);
                }

                // Each input of the source needs its own frame buffer index, so an empty source or
                // a count mismatch rejects the still.
                if (inputConfigs.Count == 0 || inputConfigs.Count != indexes.Count)
                {
                    TraceQueue.Warn(this, $"Background Still with PixelSpaceID {still.PixelSpaceID} cannot be loaded");
                    return false;
                }

                foreach (var kvp in inputConfigs)
                {
                    var input = _sys.HAL.Inputs[kvp.Key];
                    if (indexes.TryGetValue(kvp.Key, out byte frameBufferIndex))
                    {
                        // Takes the size from the source's own unshifted config; only the position
                        // is offset by the pixel space, so the size matches what was applied.
                        input?.ShowImage(frameBufferIndex, kvp.Value.DisplayRect.Size);
                    }
                    else
                    {
                        // A missing index is logged, and the remaining inputs still show their
                        // images.
                        TraceQueue.Warn(this, $"No frame buffer index found for input ID {kvp.Key} when applying Background Still with PixelSpaceID {still.PixelSpaceID}.");
                    }
                }
            }
            else
            {
                TraceQueue.Warn(this, $"Content of type '{content?.GetType().Name ?? "<Unknown>"}' is not supported (1)");
                return false;
            }

            return base.OnApplyContent(isInputA, content);
        }

        protected override bool OnApplyFreeze(bool isInputA, IVideoContent currentContent, bool freeze)
        {
            // Freeze applies only to background sources. Each non-null member input is frozen or
            // unfrozen, null inputs are logged and skipped, and the base runs afterwards.
            if (!(currentContent is BackgroundSource bkgdSource))
            {
                TraceQueue.Warn(this, "Setting freeze on background source type of {0} is not supported.", currentContent?.GetType().Name ?? "<NULL>");
                return false;
            }

            foreach (var kvp in bkgdSource.BackgroundInputs)
            {
                // actual input id
                int inputID = kvp.Key;
                InputBase input = _sys.HAL.Inputs[inputID];
                if (input == null)
                {
                    TraceQueue.Warn(this, $"Input ID {inputID} referenced by Background Source ID {bkgdSource.Id} was null.  Unable to apply config.");
                    continue;
                }
                else if (freeze)
                    input.Freeze();
                else
                    input.ClearFreeze();
            }
            return base.OnApplyFreeze(isInputA, currentContent, freeze);
        }

        /// <summary>
        /// Works on input ids. Inputs in the old source but not in the new one get transparency 0
        /// and have their freeze cleared, and every input of the new source has its freeze cleared.
        /// For example, old {1, 2, 3} and new {2, 3, 4} reset input 1 and unfreeze inputs 2, 3 and
        /// 4. A null old source does nothing, not even the unfreeze.
        /// </summary>
        private void ClearBackgroundSourceConfigOnInputs(BackgroundSource sourceBeingUnassigned, BackgroundSource newSourceBeingAssigned)
        {
            if (sourceBeingUnassigned == null)
                return;

            var removedInputIds = sourceBeingUnassigned.BackgroundInputs.Keys.Where(inputId => newSourceBeingAssigned == null || !newSourceBeingAssigned.BackgroundInputs.ContainsKey(inputId)).ToList();
            foreach (var removedInputId in removedInputIds)
            {
                if (_sys.HAL.Inputs[removedInputId] is InputEVLEDEX input)
                {
                    input.SetBackgroundTransparency(0);
                    input.ClearFreeze();
                }
                else
                {
                    TraceQueue.Warn(this, $"Input ID {removedInputId} is not of type InputEVLEDEX, cannot clear background mode.");
                }
            }
            var activeInputs = (newSourceBeingAssigned?.BackgroundInputs.Keys.Select(id => _sys.HAL.Inputs[id]) ?? Array.Empty<InputBase>());
            foreach (var input in activeInputs)
            {
                input.ClearFreeze();
            }
        }

        /// <summary>
        /// Runs the base handling first, then rewrites transparencies only when the flag is set or
        /// the mix value has changed since the previous interrupt.
        /// </summary>
        public override void VerticalInterruptProcessing(ulong viCount)
        {
            base.VerticalInterruptProcessing(viCount);

            ushort lastIBT = (ushort)(MaxTransparency - inputBMixer.Transparency);
            if (lastTransparency != lastIBT)
            {
                lastTransparency = lastIBT;
                changed = true;
            }
            if (changed)
            {
                changed = false;
                // Takes the first key in each side's input collection, or 0 when that side has no
                // source or no inputs.
                var firstInputAChannel = lastInputASourceContent?.BackgroundInputs?.Keys?.FirstOrDefault() ?? 0;
                var firstInputBChannel = lastInputBSourceContent?.BackgroundInputs?.Keys?.FirstOrDefault() ?? 0;

                bool shouldInvertTransparency = false;
                ushort inputATransparency = (ushort)(MaxTransparency - inputBMixer.Transparency);

                // The side whose first channel is larger goes to the bottom. For example, A
                // starting at channel 5 and B at channel 2 puts B's source on top and gives A's
                // inputs the B mixer transparency itself, rather than MaxTransparency minus it.
                if (firstInputAChannel > firstInputBChannel)
                {
                    shouldInvertTransparency = true;
                    inputATransparency = (ushort)inputBMixer.Transparency;
                }

                var topSource = shouldInvertTransparency ? lastInputBSourceContent : lastInputASourceContent;
                var bottomSource = shouldInvertTransparency ? lastInputASourceContent : lastInputBSourceContent;

                Action<BackgroundSource, ushort> setTransparency = (source, transparency) =>
                {
                    if (source != null && source.BackgroundInputs != null)
                    {
                        foreach (var channelId in source.BackgroundInputs.Keys)
                        {
                            if (_sys.HAL.Inputs[channelId] is InputEVLEDEX inputEVLEDEX)
                                inputEVLEDEX.SetBackgroundTransparency(transparency);
                        }
                    }
                };

                // Inputs of the top source are always set to MaxTransparency, and only the bottom
                // source's inputs follow the mix. A null source is skipped, and inputs that are
                // not InputEVLEDEX are left alone.
                setTransparency(topSource, MaxTransparency);
                setTransparency(bottomSource, inputATransparency);
            }
        }
    }
}
