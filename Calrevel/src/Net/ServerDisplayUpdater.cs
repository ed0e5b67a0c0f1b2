using System;
using System.Threading;
using FENVAVEL.Logging;
using Calrevel.SystemManager;

namespace Calrevel.Net
{
    /// <summary>
    /// Takes a drawing-data snapshot of the system a few times a second and raises DrawingUpdate with a copy whenever it changed.
    /// </summary>
    public class ServerDisplayUpdater
    {
        private const int IntervalMs = 200;
        private SystemMgr _sys;
        private Timer _timer;
        private DrawingData _current;
        private DrawingData _lastSent;
        private int _busy;

        public event DrawingDataUpdateHandler DrawingUpdate;

        public void Startup(SystemMgr sys)
        {
            Shutdown();
            _sys = sys;
            _timer = new Timer(tick, null, IntervalMs, IntervalMs);
        }

        public void Shutdown()
        {
            _timer?.Dispose();
            _timer = null;
            _sys = null;
        }

        private void tick(object state)
        {
            // A slow snapshot skips the ticks that fall due meanwhile instead of stacking them.
            if (Interlocked.Exchange(ref _busy, 1) == 1)
                return;
            try
            {
                var sys = _sys;
                if (sys == null)
                    return;
                if (_current == null)
                    _current = new DrawingData(sys);
                else
                    _current.Update(sys);
                if (_lastSent != null && _lastSent.Equals(_current))
                    return;
                _lastSent = new DrawingData(_current);
                DrawingUpdate?.Invoke(this, new DrawingData(_current));
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception in display update: " + ex.Message);
            }
            finally
            {
                _busy = 0;
            }
        }
    }
}
