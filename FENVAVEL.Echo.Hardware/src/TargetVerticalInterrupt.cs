/*
 * Waits on /dev/fsync for interrupts. Startup opens the device read-write and non-blocking and
 * starts a background thread, which sets its own priority and then loops on an ioctl that writes a
 * 64-bit count into an unmanaged 8-byte buffer. Each pass stores that count as ProcessingViCount
 * and raises VerticalInterrupt with it. Shutdown stops the loop, joins the thread and only then
 * closes the device.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;
    using System.Buffers.Binary;
    using System.Runtime.InteropServices;
    using System.Threading;
    using FENVAVEL.Logging;
    using Mono.Unix.Native;

    public class TargetVerticalInterrupt : IVerticalInterruptSource
    {
        private static readonly TraceQueue _log = new TraceQueue("TargetVerticalInterrupt");
        private const ulong WAIT_FOR_FSYNC = 2148025856;
        private int _fsyncHandle;
        public static readonly string DeviceFile = "/dev/fsync";
        /// <summary>
        /// Eight unmanaged bytes that receive the count from the ioctl; allocated once and freed
        /// only by the finalizer, so they stay valid for every pass of the loop.
        /// </summary>
        private readonly IntPtr _viCountBuf;
        private ulong _viCount;
        private bool _runVIThread;
        private Thread _viThread;
        private readonly int _viThreadPriority;

        /// <summary>
        /// threadPriority is the value later passed to setpriority, not a ThreadPriority.
        /// </summary>
        public TargetVerticalInterrupt(int threadPriority = -5)
        {
            _viCountBuf = Marshal.AllocHGlobal(sizeof(ulong));
            _viThreadPriority = threadPriority;
        }

        ~TargetVerticalInterrupt()
        {
            Marshal.FreeHGlobal(_viCountBuf);
        }

        public bool Shutdown()
        {
            Log.Info("TargetVerticalInterrupt Shutdown");
            _runVIThread = false;
            // Join waits for the loop to finish its current ioctl and event; the handle is closed
            // only afterwards, so the thread never uses a closed descriptor.
            _viThread?.Join();
            _viThread = null;
            if (_fsyncHandle > 0)
            {
                Syscall.close(_fsyncHandle);
                _fsyncHandle = 0;
            }
            return true;
        }

        public bool Startup()
        {
            // A second Startup tears down the earlier handle and thread first.
            if (_fsyncHandle != 0 || _viThread != null)
            {
                Shutdown();
            }

            Log.Info("TargetVerticalInterrupt Startup");

            _fsyncHandle = Syscall.open(DeviceFile, OpenFlags.O_RDWR | OpenFlags.O_NONBLOCK);

            // On failure the negative result stays in _fsyncHandle; Shutdown closes only values
            // above zero.
            if (_fsyncHandle <= 0)
            {
                Log.Error("Unable to open " + DeviceFile);
                return false;
            }

            _runVIThread = true;
            _viThread = new Thread(VerticalInterval)
            {
                Name = "VerticalInterval",
                Priority = ThreadPriority.Highest,
                IsBackground = true
            };
            _viThread.Start();

            return true;
        }

        public event Action<ulong> VerticalInterrupt;

        public ulong ProcessingViCount => _viCount;

        private void VerticalInterval()
        {
            Log.Info("Starting TargetVerticalInterrupt thread");

            if (setpriority(PRIO_PROCESS, SELF_ID, _viThreadPriority) != 0)
            {
                // SetLastError = true on the import lets GetLastWin32Error return the errno of the
                // failed call, which strerror turns into text.
                int error = Marshal.GetLastWin32Error();
                IntPtr ptrStr = strerror(error);
                string errorStr = Marshal.PtrToStringAnsi(ptrStr);

                Console.WriteLine($"Error setting VI thread priority: {error}: {errorStr}");
            }

            while (_runVIThread)
            {
                ioctl(_fsyncHandle, WAIT_FOR_FSYNC, _viCountBuf);
                long val = Marshal.ReadInt64(_viCountBuf);
                _viCount = (ulong)val;
                VerticalInterrupt?.Invoke(_viCount);
            }

            Log.Info("Exiting TargetVerticalInterrupt thread");
        }

        protected virtual TraceQueue Log
        {
            get { return _log; }
        }

        // The following are from sys/resource.h
        private const int PRIO_PROCESS = 0;
        private const int SELF_ID = 0;

        [DllImport("libc", SetLastError = true)]
        private static extern int setpriority(int which, int who, int prio);

        [DllImport("libc", SetLastError = true)]
        private static extern int ioctl(int fd, UInt64 request, IntPtr argp);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr strerror(int errnum);
    }
}
