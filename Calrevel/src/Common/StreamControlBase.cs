/*
 * Tracks which inputs hold a limited number of full-size and half-size stream slots. The table is
 * rebuilt from either the mix effects or the tiled outputs of the hardware layer. ApplyConfig
 * copies a new tiling config into the single instance this class owns, runs a subclass hook and
 * the event, and asks the hardware layer to re-run AppInit, which rebuilds the assignments.
 * IsInputTileSizeAvailable reads the same table under the shared lock to decide whether another
 * full or half tile can still be granted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;

using Calrevel.Common.Tiling;
using Calrevel.SystemManager;

namespace Calrevel.Common
{
    public class StreamControlBase : IHardware
    {
        /// <summary>
        /// Virtual so subclasses can supply their own log. The static queue behind it is shared by
        /// every instance.
        /// </summary>
        protected virtual TraceQueue Log { get => _log; }
        private static readonly TraceQueue _log = new TraceQueue(typeof(StreamControlBase));

        protected readonly SystemMgr _sys;
        private readonly TilingConfig _config;
        /// <summary>
        /// Maps a key to the full-size and half-size slot numbers it holds, where null means no
        /// slot of that size. In the tiled-output path the key is the tile's SourceId. In the
        /// mix-effect path the key is the slot counter itself.
        /// </summary>
        protected readonly Dictionary<int, (byte? FullSrcId, byte? HalfSrcId)> _assignments = new Dictionary<int, (byte? FullSrcId, byte? HalfSrcId)>();
        protected readonly object _assignmentsLock = new object();

        /// <summary>
        /// Set by ApplyConfig and cleared at the start of each assignment rebuild that obtains the
        /// lock.
        /// </summary>
        public bool NeedsUpdate = false;

        public StreamControlBase(SystemMgr sys)
        {
            _sys = sys;
            _config = new TilingConfig();
        }

        public event Action<StreamControlBase> ConfigApplied;

        public virtual TilingConfig Config
        {
            get { return _config; }
            set { ApplyConfig(value); }
        }

        public void ApplyConfig(TilingConfig config)
        {
            // A null config or one Equals reports as the same returns early, with no event and no
            // re-init.
            if (config == null || Equals(_config, config)) return;

            // _config is readonly and changed in place, so the old values have to be cloned before
            // CopyFrom for OnConfigApplied to see them.
            var prev = _config.Clone();
            _config.CopyFrom(config);
            OnConfigApplied(prev, _config);
            NeedsUpdate = true;

            FireConfigApplied();

            // Re-initialisation leads to AppInit, which rebuilds _assignments under the new
            // limits.
            _sys.HAL.RequestAppInit(this);
        }

        protected virtual void OnConfigApplied(TilingConfig oldCfg, TilingConfig newCfg)
        {

        }

        protected void FireConfigApplied()
        {
            // Handler exceptions are logged so ApplyConfig still reaches RequestAppInit. A
            // throwing handler does stop the handlers after it in the same invocation.
            try
            {
                ConfigApplied?.Invoke(this);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Exception in ConfigApplied Handler");
            }
        }

        public ushort TileHeight { get => _config.TileHeight; }
        public ushort TileWidth { get => _config.TileWidth; }

        /// <summary>
        /// Determine if the specified input type can be used for a tile of the specified size
        /// </summary>
        public bool IsInputTileSizeAvailable(int inputId, TileGroupType tileSize)
        {
            // Quarter tiles are never limited. Full and half tiles are granted when the input
            // already holds that slot size or a slot is still free. Example: with MaxActiveFulls 2
            // and inputs 5 and 7 holding fulls, input 5 gets true and input 9 gets false.
            switch (tileSize)
            {
                case TileGroupType.Quarter:
                    return true;
                case TileGroupType.Full:
                    lock (_assignmentsLock)
                        return (_assignments.TryGetValue(inputId, out var src) && src.FullSrcId != null) ||
                            _assignments.Values.Where(s => s.FullSrcId != null).Count() < Config.MaxActiveFulls;
                case TileGroupType.Half:
                    lock (_assignmentsLock)
                        return (_assignments.TryGetValue(inputId, out var src) && src.HalfSrcId != null) ||
                            _assignments.Values.Where(s => s.HalfSrcId != null).Count() < Config.MaxActiveHalves;
            }
            // Any other tile size is reported unavailable.
            return false;
        }

        public void TiledConfigUpdated(object obj, EventArgs args)
        {
            var tiled = _sys.HAL.Outputs.Where(o => o.Mode == OutputMode.Tiled);

            // Re-init is requested only when some assignment already exists. Then this object and
            // every tiled output except the sender are re-initialised.
            if (_assignments.Count > 0)
            {
                // in different threads - Each sets their own assignments and will not be in contention
                // for the assigment lock anyway - this avoids deadlocks
                _sys.HAL.RequestAppInit(this);
                foreach (var output in tiled.Where(o => !o.Equals(obj)))
                {
                    _sys.HAL.RequestAppInit(output);
                }
            }
        }

        public virtual void AppInit()
        {
            // The base implementation ignores the interrupt count; the count is passed on for
            // overrides.
            VerticalInterruptProcessing(_sys.HAL.InterruptsSinceBoot);
        }

        public virtual void Shutdown() { }

        public virtual void Startup()
        {
            // The base Startup only runs Shutdown, which does nothing here.
            Shutdown();
        }

        #region Assignment Methods

        public virtual void VerticalInterruptProcessing(ulong viCount)
        {
            // A zero timeout means this pass is skipped without waiting if another thread holds
            // the lock. The table is left as it was until a later call gets the lock.
            if (Monitor.TryEnter(_assignmentsLock, 0))
            {
                try
                {
                    NeedsUpdate = false;
                    // Assignments are rebuilt from scratch on each pass, so slots of inputs no
                    // longer in use are released.
                    _assignments.Clear();
                    // Separate counters hand out the next full (UHD) and half (HD) slot numbers,
                    // starting at 0.
                    byte next4KSrc = 0x00, nextHDSrc = 0x00;
                    if (_sys.HAL.HasNormalOrAuxMixEffects)
                    {
                        // for each normal or aux mix effect, assign the next
                        // source ID of its resolution (unless already assigned)
                        for (int i = 0; i < _sys.HAL.MixEffects.Count; i++)
                        {
                            var me = _sys.HAL.MixEffects.GetByIndex(i);
                            if (me.Type == MixEffectType.Normal || me.Type == MixEffectType.Aux)
                            {
                                if (me.Resolution == MixEffectResolution.HD)
                                {
                                    // HD and UHD share key numbers. Example: a UHD effect first
                                    // makes key 0 hold full 0, then an HD effect finds key 0
                                    // without a half slot and adds half 0.
                                    if (!_assignments.TryGetValue(nextHDSrc, out var src) || src.HalfSrcId == null)
                                    {
                                        src.HalfSrcId = nextHDSrc;
                                        _assignments[nextHDSrc++] = src;
                                    }
                                }
                                else if (me.Resolution == MixEffectResolution.UHD)
                                {
                                    if (!_assignments.TryGetValue(next4KSrc, out var src) || src.FullSrcId == null)
                                    {
                                        src.FullSrcId = next4KSrc;
                                        _assignments[next4KSrc++] = src;
                                    }
                                }
                                else
                                    throw new NotImplementedException(string.Format("{0} not handled", me.Resolution));
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < _sys.HAL.Outputs.Count; i++)
                        {
                            var op = _sys.HAL.Outputs[i];
                            if (op.Mode == OutputMode.Tiled && op.Config is TiledOutputConfig tcfg)
                            {
                                if (tcfg.Full.Active)
                                {
                                    // A source used by several tiled outputs receives one slot.
                                    // Example: with MaxActiveFulls 2 and full sources 5, 5, 7, 9,
                                    // source 5 gets 0, 7 gets 1, and 9 gets none.
                                    if ((!_assignments.TryGetValue(tcfg.Full.SourceId, out var src) || src.FullSrcId == null) && next4KSrc < Config.MaxActiveFulls)
                                    {
                                        src.FullSrcId = next4KSrc++;
                                        _assignments[tcfg.Full.SourceId] = src;
                                    }
                                }
                                for (int w = 0; w < tcfg.Halves.Length; w++)
                                {
                                    var half = tcfg.Halves[w];
                                    // Halves follow the same rule as fulls: one slot per source,
                                    // and none once MaxActiveHalves is reached.
                                    if (half.Active && (!_assignments.TryGetValue(half.SourceId, out var src) || src.HalfSrcId == null) && nextHDSrc < Config.MaxActiveHalves)
                                    {
                                        src.HalfSrcId = nextHDSrc++;
                                        _assignments[half.SourceId] = src;
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Exit runs only on the path where TryEnter succeeded, so the lock is released
                    // exactly when it was taken.
                    Monitor.Exit(_assignmentsLock);
                }
            }
        }
        #endregion
    }
}
