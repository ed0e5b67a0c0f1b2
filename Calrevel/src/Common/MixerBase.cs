/*
 * Moves a transparency value between 0 (opaque) and a maximum (invisible) over a number of
 * vertical-interrupt ticks. MixOn, MixOff and MixTo record the start, end and duration and set the
 * mixing flag. Each call to VerticalInterruptProcessing then advances one tick along a straight
 * line and stops at the end value or when the duration runs out. When the value reaches 0, reaches
 * the maximum or leaves the maximum, it raises MadeOpaque, MadeInVisible or MadeVisible on a pool
 * thread. Every field is read and written only under one ReaderWriterLockSlim, so other threads
 * see consistent values.
 */
using FENVAVEL.Logging;


using System;
using System.Threading;

using Calrevel.Drawing;

namespace Calrevel.Common
{
    public class MixerBase : IHardware
    {
        /// <summary>
        /// Transparency that means fully invisible; IsMixingOff treats a mix as "off" only when its
        /// end equals this exact value.
        /// </summary>
        private readonly int _maxTransparency;


        /// <summary>
        /// Ticks processed since the current mix started; the tick loop compares it against
        /// _mixDuration.
        /// </summary>
        private int _mixPos = 0;
        private int _mixDuration = 0;
        private int _mixStart = 0;
        private int _mixEnd = 0;
        private int _transparency = 0;
        private bool _isMixing;
        /// <summary>
        /// Value seen at the previous tick or direct set, compared against the new value so each
        /// bound crossing raises its event once.
        /// </summary>
        private int _lastProcessedTransparency = 0;
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();
        protected virtual TraceQueue Log => _log;

        public MixerBase(int maxTransparency)
        {
            _maxTransparency = maxTransparency;
        }

        public bool IsMixing
        {
            get { try { _lock.EnterReadLock(); return _isMixing; } finally { _lock.ExitReadLock(); } }
            protected set { try { _lock.EnterWriteLock(); _isMixing = value; } finally { _lock.ExitWriteLock(); } }
        }

        public int Transparency
        {
            get { try { _lock.EnterReadLock(); return _transparency; } finally { _lock.ExitReadLock(); } }
            // A direct set cancels any running mix and syncs _lastProcessedTransparency, so
            // jumping to 0 or the maximum this way raises no event.
            set
            {
                try
                {
                    _lock.EnterWriteLock();
                    _isMixing = false;
                    _transparency = value;
                    _lastProcessedTransparency = value;
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Returns true if it is mixing off, either because the _mixEnd is
        /// max transparency or the transparency value is already max transparency
        /// while mixing.
        /// </summary>
        public bool IsMixingOff
        {
            get
            {
                try { _lock.EnterReadLock(); return _isMixing && (_mixEnd == _maxTransparency); }
                finally { _lock.ExitReadLock(); }
            }
        }
        /// <summary>
        /// True for any mix whose end is below the maximum, including a MixTo to a middle value,
        /// not only a mix to 0.
        /// </summary>
        public bool IsMixingOn
        {
            get
            {
                try { _lock.EnterReadLock(); return _isMixing && (_mixEnd < _maxTransparency); }
                finally { _lock.ExitReadLock(); }
            }
        }

        public void MixOn(int dur)
        {
            // Called before the lock is taken, so an override that blocks does not hold the mixer
            // lock while it waits.
            OnMixing(); //let the parent component know we are using this mix effect.  It could block.

            try
            {
                _lock.EnterWriteLock();
                // Already opaque: no mix starts, MadeOpaque is queued at once, and the finally
                // still releases the lock.
                if (_transparency == 0)
                {
                    OnMadeOpaque();
                    return;
                }

                _mixPos = 0;
                _mixDuration = dur;

                _mixStart = _transparency;
                _mixEnd = 0;
                _isMixing = true;
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        public void MixOff(int dur)
        {
            OnMixing(); //let the parent component know we are using this mix effect.  It could block.
            try
            {
                _lock.EnterWriteLock();

                // Already invisible: no mix starts and MadeInVisible is queued instead.
                if (_transparency == _maxTransparency)
                {
                    OnMadeInVisible();
                    return;
                }

                _mixPos = 0;
                _mixDuration = dur;

                _mixStart = _transparency;
                _mixEnd = _maxTransparency;
                _isMixing = true;
            }
            finally { _lock.ExitWriteLock(); }

        }

        public void MixTo(int dur, int endTransparency)
        {
            // Unlike MixOn and MixOff, there is no early return when already at the target; the
            // first tick lands on endTransparency and ends the mix.
            OnMixing(); //let the parent component know we are using this mix effect.  It could block.
            try
            {
                _lock.EnterWriteLock();
                _mixPos = 0;
                _mixDuration = dur;

                _mixStart = _transparency;
                _mixEnd = endTransparency;
                _isMixing = true;
            }
            finally { _lock.ExitWriteLock(); }
        }

        protected virtual void OnMixing()
        {
        }
        public event System.Action<MixerBase> MadeVisible;
        public event System.Action<MixerBase> MadeInVisible;
        public event System.Action<MixerBase> MadeOpaque;

        protected void OnMadeInVisible()
        {
            // Handlers run on a pool thread, not inside the caller's write lock, so a handler that
            // reads this mixer does not block on it.
            if (MadeInVisible != null)
                _ = System.Threading.Tasks.Task.Run(() =>
                {
                    // Taking the handlers out before the call makes every subscription one-shot;
                    // handlers must subscribe again for the next crossing, and one added during
                    // the call stays for it.
                    try { Interlocked.Exchange(ref MadeInVisible, null)?.Invoke(this); }
                    catch (Exception ex) { Log.Warn("Exception raising MadeInVisible: " + ex.Message); }
                });
        }

        protected void OnMadeOpaque()
        {
            if (MadeOpaque != null)

                _ = System.Threading.Tasks.Task.Run(() =>
                {
                    try { Interlocked.Exchange(ref MadeOpaque, null)?.Invoke(this); }
                    catch (Exception ex) { Log.Warn("Exception raising MadeOpaque: " + ex.Message); }

                });
        }

        protected void OnMadeVisible()
        {
            if (MadeVisible != null)

                _ = System.Threading.Tasks.Task.Run(() =>
                {
                    try { Interlocked.Exchange(ref MadeVisible, null)?.Invoke(this); }
                    catch (Exception ex) { Log.Warn("Exception raising MadeVisible: " + ex.Message); }

                });
        }

        /// <summary>
        /// Shutdown does nothing here, so Startup has effect only through overrides.
        /// </summary>
        public virtual void Startup()
        {
            Shutdown();
        }

        /// <summary>
        /// Starting state is fully invisible and static; the 60-tick duration is replaced by the
        /// next MixOn, MixOff or MixTo.
        /// </summary>
        public virtual void AppInit()
        {
            try
            {
                _lock.EnterWriteLock();
                _mixPos = 0;
                _mixStart = _maxTransparency;
                _transparency = _maxTransparency;
                _lastProcessedTransparency = _maxTransparency;
                _mixEnd = 0;
                _mixDuration = 60;
                _isMixing = false;

            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        public virtual void VerticalInterruptProcessing(ulong viCount)
        {
            try
            {
                // The upgradeable lock lets a tick check _isMixing cheaply and take the write lock
                // only while a mix is running.
                _lock.EnterUpgradeableReadLock();

                if (_isMixing)
                {
                    try
                    {
                        _lock.EnterWriteLock();
                        _mixPos++;
                        // _mixPos counts ticks from 1, so the first frame already moves; e.g. 1023
                        // to 0 over 60 gives round(1023 - 1023 × 1/60) = 1006. A duration of 0
                        // lands on _mixEnd on the first frame, as 1 does.
                        _transparency = (int)Math.Round(Drawing.Transforms.Linear(_mixPos / (float)Math.Max(_mixDuration, 1), _mixStart, _mixEnd), MidpointRounding.AwayFromZero);

                        // Either test ends the mix: with duration 60 the 60th tick gives t = 1 and
                        // lands on _mixEnd, and a mix whose end already equals its start stops on
                        // the first tick.
                        if (_transparency == _mixEnd || _mixPos >= _mixDuration)
                        {
                            _isMixing = false;
                        }
                        try
                        {
                            // Checked in this order, so a jump straight from the maximum to 0
                            // (duration 0 or 1) raises only MadeOpaque, not MadeVisible; e.g.
                            // MixOn from 1023 to 1006 on its first tick raises MadeVisible.
                            if (_transparency == _maxTransparency && _lastProcessedTransparency != _maxTransparency)
                                OnMadeInVisible();
                            else if (_transparency == 0 && _lastProcessedTransparency != 0)
                                OnMadeOpaque();
                            else if (_transparency < _maxTransparency && _lastProcessedTransparency == _maxTransparency)
                                OnMadeVisible();

                            _lastProcessedTransparency = _transparency;

                        }
                        catch { Log.Error("Exception in Transparency Changed Handler"); }


                    }
                    finally { _lock.ExitWriteLock(); }
                }
            }
            finally { _lock.ExitUpgradeableReadLock(); }
        }

        public virtual void Shutdown()
        {

        }

        /// <summary>
        /// One log queue is shared by every mixer; the virtual Log property lets a subclass send
        /// its messages elsewhere.
        /// </summary>
        private static readonly TraceQueue _log = new TraceQueue(typeof(MixerBase));

    }
    /// <summary>
    /// Holds no state and has only a public parameterless constructor.
    /// </summary>
    public class MixerLock
    {
        public MixerLock() { }
    }

}
