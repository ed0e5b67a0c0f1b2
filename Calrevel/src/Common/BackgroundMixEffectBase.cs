/*
 * Mix effect that accepts only background sources and stills whose PixelSpaceID matches its own,
 * and tracks a freeze flag per input. Content is checked by IsSupportedContent before the base
 * applies it; a rejection is logged and reported as false. Freeze calls name a bus, which is
 * mapped to input A or B through InputAIsTopInput, and GetFreeze applies the same mapping in
 * reverse so the flags read back on the bus they were set through.
 */
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using Calrevel.SystemManager;

namespace Calrevel.Common
{
    public class BackgroundMixEffectBase : MixEffectBase, IFreezableMixEffect
    {
        /// <summary>
        /// Set only from the config in the constructor; stays -1 with the parameterless constructor
        /// or a null config.
        /// </summary>
        public int PixelSpaceID { get; } = -1;

        public BackgroundMixEffectBase() { }

        public BackgroundMixEffectBase(SystemMgr sys, BackgroundMixEffectConfig cfg)
            : base(sys, cfg)
        {
            if (cfg != null)
                PixelSpaceID = cfg.PixelSpaceID;
        }

        protected override bool OnApplyContent(bool isInputA, IVideoContent content)
        {
            string errMsg;
            if (!IsSupportedContent(isInputA, content, out errMsg))
            {
                TraceQueue.Warn(this, $"Unable to apply content to Background Mix Effect: {errMsg}");
                return false;
            }
            return base.OnApplyContent(isInputA, content);
        }

        /// <summary>
        /// A null isInputA skips the other-channel check. A BackgroundSource must match the
        /// PixelSpaceID and must not already sit on the opposite input. A BackgroundStill only
        /// needs a matching PixelSpaceID, so one still may load on both inputs. Anything else, null
        /// included, is rejected.
        /// </summary>
        protected virtual bool IsSupportedContent(bool? isInputA, IVideoContent content, out string errorMessage)
        {
            // is it Background Video or a Background Still?
            var bs = content as BackgroundSource;
            if (bs != null)
            {
                if (bs.PixelSpaceID != PixelSpaceID)
                {
                    errorMessage = $"Background Source with PixelSpaceID {bs.PixelSpaceID} cannot be loaded to background mix effect with PixelSpaceID {PixelSpaceID}.";
                    return false;
                }

                if (isInputA.HasValue)
                {
                    // Compares object references. Applying source S to input A while S is already
                    // InputB fails; reapplying S to the input it already occupies passes.
                    if ((isInputA.Value && content == InputB) || (!isInputA.Value && content == InputA))
                    {
                        errorMessage = $"Background Source with ID {bs.Id} is already loaded on the other input channel.";
                        return false;
                    }
                }
            }
            else
            {
                var bst = content as BackgroundStill;
                if (bst != null)
                {
                    if (bst.PixelSpaceID != PixelSpaceID)
                    {
                        errorMessage = $"BackgroundSource with PixelSpaceID {bst.PixelSpaceID} cannot be loaded to background mix effect with PixelSpaceID {PixelSpaceID}.";
                        return false;
                    }
                }
                else
                {
                    // Null content reports its type as "<Unknown>".
                    errorMessage = $"Content of type '{content?.GetType().Name ?? "<Unknown>"}' is not supported";
                    return false;
                }
            }

                errorMessage = null;
            return true;
        }

        protected override MixEffectType GetMixEffectType() => MixEffectType.Background;

        [XmlSerializer(false)]
        public bool InputAFrozen { get; protected set; }
        [XmlSerializer(false)]
        public bool InputBFrozen { get; protected set; }

        /// <summary>
        /// Sets or clears freeze on the specified bus, provided its content supports it.
        /// The various MixEffect types all have various types of content that can or cannot support freeze.
        /// </summary>
        public virtual bool SetFreeze(MixEffectBus bus, bool freeze)
        {
            var content = GetVideoContent(bus);
            if (content == null)
            {
                TraceQueue.Warn(this, $"Disallowing freeze/unfreeze on background mix effect {Name} ({Id}) because content is null");
                return false;
            }

            // A still can be frozen but never unfrozen; a freeze request on a still passes through
            // to OnApplyFreeze.
            if (!freeze && content is BackgroundStill stillContent)
            {
                TraceQueue.Warn(this, $"Disallowing unfreeze on background mix effect {Name} ({Id}) because content '{stillContent.Name}' is a still");
                return false;
            }

            // If A is the top input, Top maps to A and any other bus to B; otherwise the reverse.
            // Example: InputAIsTopInput false and bus Top gives isInputA false, so InputBFrozen is
            // set.
            var isInputA = (InputAIsTopInput()
                ? bus == MixEffectBus.Top
                : bus != MixEffectBus.Top);
            return OnApplyFreeze(isInputA, content, freeze);
        }

        /// <summary>
        /// The base version only records the flag and always succeeds; overrides can act on the
        /// content before reporting.
        /// </summary>
        protected virtual bool OnApplyFreeze(bool isInputA, IVideoContent currentContent, bool freeze)
        {
            if (isInputA)
                InputAFrozen = freeze;
            else
                InputBFrozen = freeze;
            return true;
        }

        public bool GetFreeze(MixEffectBus bus)
        {
            var isInputA = InputAIsTopInput();
            if (bus == MixEffectBus.Top)
                return (isInputA ? InputAFrozen : InputBFrozen);
            else
                return (isInputA ? InputBFrozen : InputAFrozen);
        }

        /// <summary>
        /// True only for BackgroundSource content; a still or an empty bus gives false.
        /// </summary>
        public bool ContentSupportsFreeze(MixEffectBus bus)
        {
            var content = GetVideoContent(bus);
            return content is BackgroundSource;
        }
    }
}
