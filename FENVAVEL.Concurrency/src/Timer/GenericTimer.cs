/*
 * An ITimer whose Stop runs the delegate given at construction, each time Stop is called.
 */
using System;

namespace FENVAVEL.Concurrency.Timer
{
    internal class GenericTimer : ITimer
    {
        private Action _stop;

        public GenericTimer(Action stop)
        {
            _stop = stop;
        }

        public void Stop()
        {
            _stop();
        }
    }
}
