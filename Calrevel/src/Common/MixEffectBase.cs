using FENVAVEL;
using FENVAVEL.Serialization;

using System;
using System.Threading.Tasks;
using Calrevel.Drawing;

namespace Calrevel.Common
{
    /// <summary>
    /// Layers two inputs and fades InputB over InputA through one mixer whose transparency runs
    /// from 0 to MaxTransparency; top/bottom order is derived from that mixer's state, never
    /// stored.
    /// </summary>
    [Serializable]
    public class MixEffectBase : IVideoContent, FENVAVEL.IIdentifiable<int>, IHardware
    {
        /// <summary>
        /// Full scale of the mixer's transparency; 0 leaves InputB on top and this value leaves
        /// InputA on top.
        /// </summary>
        public const int MaxTransparency = 1023;

        /// <summary>
        /// Only InputB's fade is driven, so InputA's visibility and the Z-order both follow from
        /// this mixer.
        /// </summary>
        protected readonly MixerBase inputBMixer;

        // Stable input channel references - updated only in ApplyContent or config available events
        // These remain stable during Mix operations, unlike the InputA/InputB properties which may be swapped
        private InputBase _inputAChannel;
        private InputBase _inputBChannel;

        /// <summary>
        /// Raised when the content (InputA or InputB) is changed via ApplyContent.
        /// </summary>
        public event EventHandler ContentChanged;

        /// <summary>
        /// Raised when the InputChannel for Top or Bottom bus changes.
        /// This can happen when InputA/InputB are swapped during a mix transition.
        /// </summary>
        public event EventHandler<MixEffectInputChangedEventArgs> InputChanged;

        /// <summary>
        /// Raised when an InputChannel's config becomes available (e.g., when a Source is ready).
        /// </summary>
        public event EventHandler<MixEffectInputConfigChangedEventArgs> InputConfigChanged;

        protected void OnContentChanged()
        {
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void OnInputChanged(MixEffectBus bus, InputBase oldInput, InputBase newInput)
        {
            InputChanged?.Invoke(this, new MixEffectInputChangedEventArgs(bus, oldInput, newInput));
        }

        protected void OnInputConfigChanged(MixEffectBus bus, InputBase input, InputConfig inputConfig)
        {
            InputConfigChanged?.Invoke(this, new MixEffectInputConfigChangedEventArgs(bus, input, inputConfig));
        }

        /// <summary>
        /// Flag indicating a transition has occured, or this mix effect is the first to
        /// process a new input. Used to track pipeline progress/ readiness
        /// </summary>
        public bool Touched { get; set; } = false;
        /// <summary>
        /// The getter goes through the virtual GetMixEffectType, so a subclass can report a type
        /// other than the one set here.
        /// </summary>
        public MixEffectType Type { get => GetMixEffectType(); set => type = value; }
        public string Thumbnail
        {
            get
            {
                IVideoContent content = GetTopVideoContent();
                // Returns null rather than asking itself, which would recurse through this same
                // property.
                if (content == null || content == this) return null;

                return content.Thumbnail;
            }
        }

        /// <summary>
        /// The logical InputA content (V1/Key Frame/Background). Does not reflect Top/Bottom swapping during mix.
        /// Use GetTopVideoContent() or GetBottomVideoContent() for current physical assignments.
        /// </summary>
        [XmlSerializer(false)]
        public IVideoContent InputA { get; protected set; } = null;

        /// <summary>
        /// The logical InputB content (V2/Fill Frame/Foreground). Does not reflect Top/Bottom swapping during mix.
        /// Use GetTopVideoContent() or GetBottomVideoContent() for current physical assignments.
        /// </summary>
        [XmlSerializer(false)]
        public IVideoContent InputB { get; protected set; } = null;
        public float AspectRatio => _aspectRatio;

        /// <summary>
        /// Counts 0 to MaxTransparency as the fade moves toward its end state, whichever direction
        /// it runs; e.g. mixing on at transparency 1023 - 300 = 723 gives 300.
        /// </summary>
        public int MixPosition
        {
            get
            {
                // Mixing off, transparency rises toward MaxTransparency, so it already measures
                // progress.
                if (inputBMixer.IsMixingOff) return inputBMixer.Transparency; // FrameB is transitioning off, A is under at full visibility
                // Mixing on, transparency falls toward 0, so progress is its distance from
                // MaxTransparency.
                if (inputBMixer.IsMixingOn) return MaxTransparency - inputBMixer.Transparency; // FrameB is transitioning on, A is over
                else return 0; // Static, A is under, transparency = 0
            }
        }

        public bool IsMixing => inputBMixer.IsMixing;

        protected readonly SystemManager.SystemMgr _sys = null;

        /// <summary>
        /// 1.777 is used wherever a channel or its config has no aspect ratio, until the first
        /// vertical interrupt sets a real one.
        /// </summary>
        private float _aspectRatio = 1.777f;

        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Unique ID for the source.  Must be unique across all inputs/sources/mix effects.
        /// </summary>
        public int Id { get; set; } = -1;
        private MixEffectType type = MixEffectType.Normal;
        public MixEffectResolution Resolution { get; set; } = MixEffectResolution.UHD;

        public MixEffectBase()
        {
        }

        public MixEffectBase(SystemManager.SystemMgr sys, MixEffectConfig cfg)
        {
            _sys = sys;

            if (cfg != null)
            {
                Id = cfg.Id;
                Name = cfg.Name ?? string.Empty;
                Resolution = cfg.Resolution;
                Type = cfg.Type;
            }
            // Created only in this constructor; the parameterless one leaves it null, and every
            // member that reads the mixer would then throw.
            inputBMixer = new MixerBase(MaxTransparency);
        }

        /// <summary>
        /// Toggles: a fade already heading off, or an InputB already fully opaque, is faded off;
        /// anything else is faded on, including reversing a fade off.
        /// </summary>
        public void Mix(int duration = 0)
        {
            // Reads two separately locked properties, so the mixer can change state between them.
            if (inputBMixer.IsMixingOff || inputBMixer.Transparency == 0)
                inputBMixer.MixOff(duration);
            else
                inputBMixer.MixOn(duration);
        }

        /// <summary>
        /// Returns the content for the specified bus
        /// </summary>
        public IVideoContent GetVideoContent(MixEffectBus bus)
        {
            if (bus == MixEffectBus.Top) return GetTopVideoContent();
            else return GetBottomVideoContent();
        }

        public IVideoContent GetTopVideoContent()
        {
            return GetTopAndBottomInputs().Item1;
        }

        public IVideoContent GetBottomVideoContent()
        {
            return GetTopAndBottomInputs().Item2;
        }

        /// <summary>
        /// Returns the InputChannel for the specified bus. The InputChannel remains stable
        /// during Mix operations, unlike GetVideoContent which may return swapped content.
        /// </summary>
        public InputBase GetInputChannel(MixEffectBus bus)
        {
            if (bus == MixEffectBus.Top) return GetTopInputChannel();
            else return GetBottomInputChannel();
        }

        public InputBase GetTopInputChannel()
        {
            // The A/B channel references never swap during a mix; only which of them counts as top
            // changes.
            return InputAIsTopInput() ? _inputAChannel : _inputBChannel;
        }

        public InputBase GetBottomInputChannel()
        {
            return InputAIsTopInput() ? _inputBChannel : _inputAChannel;
        }

        /// <summary>
        /// Returns the aspect ratio of the specified bus's input channel. The aspect ratio remains stable
        /// during Mix operations, providing a consistent value for downstream consumers.
        /// </summary>
        public float GetEffectiveAspectRatio(MixEffectBus bus)
        {
            // Top reads the value interpolated each vertical interrupt, so it moves smoothly
            // during a fade.
            if (bus == MixEffectBus.Top)
            {
                // Top bus always uses _aspectRatio which is updated during mix
                // but set from the appropriate channel when not mixing
                return _aspectRatio;
            }
            else
            {
                // Bottom bus - get aspect ratio from the other input channel
                return (InputAIsTopInput() ? _inputBChannel?.InputConfig?.AspectRatio : _inputAChannel?.InputConfig?.AspectRatio) ?? 1.777f;
            }
        }

        public virtual bool ApplyContent(MixEffectBus bus, IVideoContent content)
        {
            // Placing this effect inside itself would make top-content lookups recurse.
            if (content == this) return false;

            var inputAIsTop = InputAIsTopInput();
            // The bus is mapped to logical A or B using the Z-order at the moment of the call, so
            // the same bus can hit different inputs before and after a fade.
            var applyToInputA = inputAIsTop ? bus == MixEffectBus.Top : bus == MixEffectBus.Bottom;

            // Get old input channel for comparison
            var oldInputChannel = applyToInputA ? _inputAChannel : _inputBChannel;

            // Channel references and events are updated only if the subclass accepts the content;
            // a false return leaves everything unchanged.
            var result = OnApplyContent(applyToInputA, content);

            if (result)
            {
                // Update InputChannel references after content is successfully applied
                UpdateInputChannelReference(applyToInputA, content);

                // Get new input channel
                var newInputChannel = applyToInputA ? _inputAChannel : _inputBChannel;

                // Notify bus components of input change
                var changedBus = GetBusForInput(applyToInputA);
                // The bus is worked out again after the update, but the mixer state may have
                // changed since the mapping above.
                OnInputChanged(changedBus, oldInputChannel, newInputChannel);
                OnContentChanged();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Subclasses override this to refuse content or to act on hardware; the base just stores
        /// it and always succeeds.
        /// </summary>
        protected virtual bool OnApplyContent(bool isInputA, IVideoContent content)
        {
            if (isInputA)
                InputA = content;
            else InputB = content;


            return true;
        }

        /// <summary>
        /// Updates the stable InputChannel reference when content is applied.
        /// Subscribes to InputConfigLoaded event to notify when config becomes available.
        /// </summary>
        private void UpdateInputChannelReference(bool isInputA, IVideoContent content)
        {
            // Unsubscribe from old channel
            var oldChannel = isInputA ? _inputAChannel : _inputBChannel;
            if (oldChannel != null)
            {
                // Drops the handler before replacing the channel, so config events from a channel
                // no longer on this input are not reported.
                oldChannel.InputConfigLoaded -= OnInputChannelConfigLoaded;
            }

            // Get and subscribe to new channel
            var newChannel = GetInputChannelForContent(content);
            if (isInputA)
                _inputAChannel = newChannel;
            else
                _inputBChannel = newChannel;

            if (newChannel != null)
            {
                // If the same channel object lands on both A and B it is subscribed twice and
                // raises two config events.
                newChannel.InputConfigLoaded += OnInputChannelConfigLoaded;
            }
        }

        /// <summary>
        /// Attempts to find the InputChannel that corresponds to the given content.
        /// For Source content, searches the HAL inputs collection by FrameID and PortID.
        /// </summary>
        private InputBase GetInputChannelForContent(IVideoContent content)
        {
            if (content is Source source)
            {
                // Search HAL inputs for matching channel
                var halInputs = _sys?.HAL?.Inputs;
                if (halInputs != null)
                {
                    for (int i = 0; i < halInputs.Count; i++)
                    {
                        var input = halInputs[i];
                        // Returns the first match; with no match or no HAL the result is null.
                        if (input?.FrameID == source.RouterID && input?.PortID == source.RouterInput)
                            return input;
                    }
                }
            }

            // For non-Source content (Still, Solid, etc.), no InputChannel exists
            return null;
        }

        /// <summary>
        /// Handler for InputConfigLoaded events from input channels.
        /// Raises InputConfigChanged event with the channel and its config.
        /// </summary>
        private void OnInputChannelConfigLoaded(object sender, EventArgs e)
        {
            if (sender is InputBase inputChannel)
            {
                // Determine which bus this channel belongs to
                var isInputA = inputChannel == _inputAChannel;
                var bus = GetBusForInput(isInputA);

                // Fire the config changed event
                OnInputConfigChanged(bus, inputChannel, inputChannel.InputConfig);
            }
        }

        /// <summary>
        /// Determines which bus corresponds to the given input (A or B).
        /// </summary>
        private MixEffectBus GetBusForInput(bool isInputA)
        {
            var inputAIsTop = InputAIsTopInput();
            if (isInputA)
                return inputAIsTop ? MixEffectBus.Top : MixEffectBus.Bottom;
            else
                return inputAIsTop ? MixEffectBus.Bottom : MixEffectBus.Top;
        }

        public (IVideoContent, IVideoContent) GetTopAndBottomInputs()
        {
            // inputA is above inputB in Z-order... UNLESS we are mixing.
            if (InputAIsTopInput()) return (InputA, InputB);
            else return (InputB, InputA);
        }

        /// <summary>
        /// During a fade on, or when not mixing with transparency above 0, InputA is top; during a
        /// fade off, or when static at transparency 0, InputB is top.
        /// </summary>
        protected bool InputAIsTopInput()
        {
            if (inputBMixer.IsMixing)
            {
                if (inputBMixer.IsMixingOn)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (inputBMixer.Transparency == 0) return false;
            else return true;
        }

        protected virtual MixEffectType GetMixEffectType()
        {
            return type;
        }

        public virtual void AppInit()
        {
        }

        public virtual void Shutdown()
        {
            // Unsubscribe from input channel events to prevent memory leaks
            if (_inputAChannel != null)
                _inputAChannel.InputConfigLoaded -= OnInputChannelConfigLoaded;
            if (_inputBChannel != null)
                _inputBChannel.InputConfigLoaded -= OnInputChannelConfigLoaded;
        }

        public virtual void Startup()
        {
        }

        protected virtual float GetAspectRatioForContent(IVideoContent content)
        {
            if (content is Source source)
            {
                // A direct-to-layer source's RouterInput is the HAL input id; a routed source's
                // HAL input is found by FrameID and PortID, as in GetInputChannelForContent.
                var cfg = (source.DirectToLayer ? _sys?.HAL?.Inputs?[source.RouterInput] : GetInputChannelForContent(source))?.InputConfig;
                if (cfg != null) return cfg.AspectRatio;

                // Used when the HAL entry has no config yet.
                cfg = _sys?.GetInputConfig(source.InputConfigID);
                if (cfg != null) return cfg.AspectRatio;
            }
            else if (content is Still still)
            {
            }

            // Still and all other content fall back to 1.777.
            return 1.777f;
        }

        public virtual void VerticalInterruptProcessing(ulong viCount)
        {
            // Captured before the tick so that the end of a fade and any Z-order change can be
            // detected afterwards.
            bool wasMixing = inputBMixer.IsMixing;
            int transparencyAtTick = inputBMixer.Transparency;
            bool wasInputAOnTop = InputAIsTopInput();

            inputBMixer.VerticalInterruptProcessing(viCount);

            // Set only when the tick moved transparency; it is never cleared here.
            if (transparencyAtTick != inputBMixer.Transparency)
                Touched = true;

            // Update _aspectRatio based on mix position to prevent visual jolts during transitions.
            bool inputAIsTop = InputAIsTopInput();
            float aspectA = _inputAChannel?.InputConfig?.AspectRatio ?? 1.777f;
            float aspectB = _inputBChannel?.InputConfig?.AspectRatio ?? 1.777f;
            // Includes the tick on which the fade ended, so that frame is still handled in this
            // branch.
            if (wasMixing || inputBMixer.IsMixing)
            {
                // During mix, interpolate the aspect ratio based on mix progress.
                if (Math.Abs(aspectA - aspectB) < 0.001f)
                {
                    _aspectRatio = aspectA;
                }
                else
                {
                    int mixPos = MixPosition;
                    // e.g. 512 / 1023 gives t ≈ 0.5, halfway between the two ratios.
                    float t = mixPos / (float)MaxTransparency;
                    if (inputBMixer.IsMixingOn)
                    {
                        // Fading on starts from A's ratio and moves toward B's.
                        _aspectRatio = aspectA * (1f - t) + aspectB * t;
                    }
                    else if (inputBMixer.IsMixingOff)
                    {
                        // Fading off starts from B's ratio and moves toward A's.
                        _aspectRatio = aspectB * (1f - t) + aspectA * t;
                    }
                    else
                    {
                        // Static (not actively mixing) - use Z-order
                        _aspectRatio = inputAIsTop ? aspectA : aspectB;
                    }
                }
            }
            else
            {
                // Not mixing - use the channel that's on top
                _aspectRatio = inputAIsTop ? aspectA : aspectB;
            }

            // On the tick a fade ends, events go to the thread pool so handlers do not hold up
            // vertical-interrupt processing.
            if (wasMixing && !inputBMixer.IsMixing)
            {
                Task.Run(() =>
                {
                    // A further nested task, so ContentChanged carries no ordering guarantee
                    // relative to the InputChanged events below.
                    Task.Run(() => OnContentChanged());

                    // Check if Z-stacking order changed by comparing channel references
                    // before and after the mix. InputA and InputB themselves don't swap
                    // during a Mix, only the Top/Bottom bus assignments change.
                    if (wasInputAOnTop != inputAIsTop)
                    {
                        // Notify that Top input channel has changed
                        var oldTopChannel = wasInputAOnTop ? _inputAChannel : _inputBChannel;
                        var newTopChannel = inputAIsTop ? _inputAChannel : _inputBChannel;
                        OnInputChanged(MixEffectBus.Top, oldTopChannel, newTopChannel);

                        // Notify that Bottom input channel has changed
                        var oldBottomChannel = wasInputAOnTop ? _inputBChannel : _inputAChannel;
                        var newBottomChannel = inputAIsTop ? _inputBChannel : _inputAChannel;
                        OnInputChanged(MixEffectBus.Bottom, oldBottomChannel, newBottomChannel);
                    }
                });
            }
        }
    }

    /// <summary>
    /// Event args for when a MixEffect's input channel changes
    /// </summary>
    public class MixEffectInputChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Top or Bottom as worked out when the event was raised.
        /// </summary>
        public MixEffectBus Bus { get; }
        public InputBase OldInput { get; }
        public InputBase NewInput { get; }

        public MixEffectInputChangedEventArgs(MixEffectBus bus, InputBase oldInput, InputBase newInput)
        {
            Bus = bus;
            OldInput = oldInput;
            NewInput = newInput;
        }
    }

    /// <summary>
    /// Event args for when an InputChannel's config becomes available
    /// </summary>
    public class MixEffectInputConfigChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Bus follows the Z-order at the time the config loaded.
        /// </summary>
        public MixEffectBus Bus { get; }
        public InputBase Input { get; }
        public InputConfig InputConfig { get; }
        public MixEffectInputConfigChangedEventArgs(MixEffectBus bus, InputBase input, InputConfig inputConfig)
        {
            Bus = bus;
            Input = input;
            InputConfig = inputConfig;
        }
    }
}
