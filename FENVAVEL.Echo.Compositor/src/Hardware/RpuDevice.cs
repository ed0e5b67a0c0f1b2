/*
 * Wraps a device file opened with raw POSIX calls and runs a background thread that blocks in poll
 * until data is readable, then raises VerticalInterrupt. Start opens the file descriptor and
 * starts that thread. If settings ask for it, Start also starts a once-per-second timer that logs
 * how many poll events arrived in the last second. The thread holds _lock for its whole loop, and
 * Read and Write only proceed when they can take that lock, so they are meant to run inside
 * VerticalInterrupt handlers. Close sets the descriptor to -1, which also ends the thread's loop.
 */
using FENVAVEL.Logging;
using Mono.Unix.Native;
using System.Runtime.CompilerServices;

namespace FENVAVEL.Echo.Compositor.Hardware;

public class RpuDevice : IDisposable
{
    /// <summary>
    /// A single poll entry; an fd of -1 marks the device as closed, which both IsOpen and the
    /// interrupt loop check.
    /// </summary>
    private readonly Pollfd[] _pollfd = new Pollfd[1];
    private static TraceQueue Log = new("RpuDevice");
    private SystemSettings _systemSettings;
    private string _devicePath;
    private Thread _viThread;
    private object _lock = new object();
    /// <summary>
    /// Counts poll wakeups that had POLLIN set; LogFrequency subtracts _loggedPollInCount from it
    /// to get the rate.
    /// </summary>
    private ulong _pollInCount = 0;
    private ulong _loggedPollInCount = 0;
    private Timer? _timer;

    public RpuDevice(string devicePath, SystemSettings systemSettings)
    {
        if (string.IsNullOrEmpty(devicePath))
        {
            throw new ArgumentException("devicePath cannot be null or empty.", nameof(devicePath));
        }

        _systemSettings = systemSettings;
        _devicePath = devicePath;

        _pollfd[0].fd = -1;
        _pollfd[0].events = PollEvents.POLLIN;

        _viThread = new Thread(ProcessVerticalInterrupt);
        _viThread.Name = nameof(ProcessVerticalInterrupt);
        _viThread.IsBackground = true;

        _viThread.Priority = ThreadPriority.AboveNormal;
    }

    ~RpuDevice()
    {
        Close();
    }

    public event Action? VerticalInterrupt;

    public bool IsOpen => _pollfd[0].fd != -1;
    public ulong PollInCount => _pollInCount;

    public void Start()
    {
        // Releases any descriptor and timer left from an earlier Start before opening again.
        Close();

        if (!File.Exists(_devicePath))
        {
            throw new FileNotFoundException("Cannot find device file: " + _devicePath);
        }

        int fd = Syscall.open(_devicePath, OpenFlags.O_RDWR);
        if (fd == -1)
        {
            throw new Exception("Cannot open " + _devicePath);
        }

        _pollfd[0].fd = fd;

        _pollInCount = 0;
        _loggedPollInCount = 0;
        _viThread.Start();

        //Log rpu receiving frequency
        if (_systemSettings.LogRpuFrequency)
        {
            // The first tick comes after one second and then one every second, so each logged
            // difference is a per-second rate.
            _timer = new Timer(LogFrequency, null, 1000, 1000);
        }
    }

    public void Close()
    {
        int fd = _pollfd[0].fd;
        if (fd != -1)
        {
            _pollfd[0].fd = -1; // Stop ProcessVerticalInterrupt thread
            _ = Syscall.close(fd);
        }

        _timer?.Dispose();
    }

    public void Dispose()
    {
        Close();
    }

    private void LogFrequency(object? state)
    {
        // For example, a count of 180 now against 120 at the last tick logs 60 Hz.
        ulong current = _pollInCount - _loggedPollInCount;
        _loggedPollInCount = _pollInCount;
        Log.Debug($"RPU Frequency: {current} Hz");
    }

    private bool Poll()
    {
        if (Syscall.poll(_pollfd, 1, -1) == -1) // -1 blocks infinitely with poll.
        {
            //Poll failed!
            Log.Warn("Poll failed!");
            // The interrupt loop simply polls again after a false result, as long as the device
            // stays open.
            return false;
        }

        // Wakeups that report only other flags, such as POLLERR, count as no event.
        bool eventDetected = (_pollfd[0].revents != 0) && _pollfd[0].revents.HasFlag(PollEvents.POLLIN);
        if (eventDetected)
        {
            _pollInCount++;
        }

        return eventDetected;
    }

    public int Read(byte[] buffer)
    {
        if (!IsOpen)
        {
            Log.Warn("RpuDevice Should be started to read.");
            return -1;
        }

        if (buffer == null)
        {
            throw new ArgumentNullException(nameof(buffer));
        }

        // Monitor locks are reentrant, so this succeeds on the interrupt thread that already holds
        // _lock; other threads fail here while that loop is running.
        if (!Monitor.TryEnter(_lock))
        {
            throw new ThreadStateException("Read should be called on the VerticalInterrupt event.");
        }

        unsafe
        {
            fixed (byte* ptr = buffer)
            {
                // Returns the byte count from read, or -1 if the read fails.
                return (int)Syscall.read(_pollfd[0].fd, (IntPtr)ptr, (ulong)buffer.Length);
            }
        }
    }

    public int Write(byte[] buffer, int count)
    {
        if (!IsOpen)
        {
            Log.Warn("RpuDevice Should be started to write.");
            return 0;
        }

        if (buffer == null)
        {
            throw new ArgumentNullException(nameof(buffer));
        }

        if (count < 0)
        {
            throw new ArgumentOutOfRangeException($"count cannot be negative value: count = {count}");
        }

        if (count > buffer.Length)
        {
            throw new ArgumentOutOfRangeException($"count is bigger than buffer size: count = {count}, buffer size = {buffer.Length}");
        }

        // Caps writes at 16384 bytes, whatever the buffer length.
        if (count > 16384)
        {
            throw new ArgumentOutOfRangeException($"count is bigger than DefaultDataBufferSize: count = {count}, DefaultDataBufferSize = 16384");
        }

        if (!Monitor.TryEnter(_lock))
        {
            throw new ThreadStateException("Write should be called on the VerticalInterrupt event.");
        }

        unsafe
        {
            fixed (byte* ptr = buffer)
            {
                return (int)Syscall.write(_pollfd[0].fd, (IntPtr)ptr, (ulong)count);
            }
        }
    }

    private void ProcessVerticalInterrupt()
    {
        Monitor.Enter(_lock);

        while (IsOpen)
        {
            // Checks IsOpen again because Close may have run while poll was blocked, so handlers
            // never run against a closed descriptor.
            if (Poll() && IsOpen)
            {
                try
                {
                    VerticalInterrupt?.Invoke();
                }
                catch (Exception ex)
                {
                    // Logs and swallows handler exceptions so one failing subscriber does not end
                    // the loop.
                    Log.Warn(ex, "Error while invoking VerticalInterrupt event: " + ex.Message);
                }
            }
        }

        Monitor.Exit(_lock);
    }
}
