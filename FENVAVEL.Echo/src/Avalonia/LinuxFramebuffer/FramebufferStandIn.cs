// Stand-in for the device's framebuffer backend (the project's copy of Avalonia's LinuxFramebuffer: DRM output and libinput input, absent here and served by no registry): it lets the device start path compile; it renders nothing and opens no input device.
using System;
using System.Collections.Generic;
using System.IO;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Input.Raw;
using Avalonia.Media;
using Avalonia.Threading;
using FENVAVEL.Echo.LinuxFramebuffer.Output;

namespace FENVAVEL.Echo.LinuxFramebuffer
{
    public class LinuxFramebufferPlatformOptions
    {
        public int Fps { get; set; } = 60;
        public WindowTransparencyLevel TransparencyLevel { get; set; }
        public IBrush? Background { get; set; }
    }

    public static class LinuxFramebufferPlatformExtensions
    {
        public static int StartLinuxDirect(this AppBuilder builder, string[] args, DrmOutput output, Input.IInputBackend inputBackend)
            => throw new PlatformNotSupportedException("The DRM framebuffer backend is not part of this build.");
    }
}

namespace FENVAVEL.Echo.LinuxFramebuffer.Output
{
    public class DrmModeInfo
    {
        public DrmModeInfo(PixelSize resolution, double frameRate)
        {
            Resolution = resolution;
            FrameRate = frameRate;
        }

        public PixelSize Resolution { get; }
        public double FrameRate { get; }
    }

    public class DrmConnector
    {
        public DrmConnector(IReadOnlyList<DrmModeInfo> modes) => Modes = modes;

        public IReadOnlyList<DrmModeInfo> Modes { get; }
    }

    public class DrmConfig
    {
        public DrmConfig(DrmConnector connector, DrmModeInfo modeInfo)
        {
            Connector = connector;
            ModeInfo = modeInfo;
        }

        public DrmConnector Connector { get; }
        public DrmModeInfo ModeInfo { get; }

        /// <summary>
        /// Null while the card is absent; otherwise the default resolution at 60 Hz (no mode is read from the card).
        /// </summary>
        public static DrmConfig? FindOrDefaultConfig(string card, PixelSize defaultResolution)
        {
            if (!File.Exists(card))
                return null;

            var mode = new DrmModeInfo(defaultResolution, 60);
            return new DrmConfig(new DrmConnector(new[] { mode }), mode);
        }
    }

    public class DrmOutput
    {
        public DrmOutput(DrmConfig config, double scaling) => Initialize(config.ModeInfo, scaling);

        public PixelSize PixelSize { get; private set; }
        public double Scaling { get; private set; }

        public void Initialize(DrmModeInfo mode, double scaling)
        {
            PixelSize = mode.Resolution;
            Scaling = scaling;
        }
    }
}

namespace FENVAVEL.Echo.LinuxFramebuffer.Input
{
    public interface IScreenInfoProvider
    {
        Size ScaledSize { get; }
    }

    public interface IInputBackend
    {
        void Initialize(IScreenInfoProvider screen, Action<RawInputEventArgs> onInput);
        void SetInputRoot(IInputRoot root);
    }
}

namespace FENVAVEL.Echo.LinuxFramebuffer.Input.LibInput
{
    /// <summary>
    /// Keeps the screen, input root and pointer position and hands raw input to Avalonia on the UI thread.
    /// </summary>
    public class LibInputBackend : IInputBackend
    {
        protected IScreenInfoProvider? _screen;
        protected IInputRoot? _inputRoot;
        protected Point _pointerPosition;
        private Action<RawInputEventArgs>? _onInput;

        public LibInputBackend(string? devicePath, bool openDevice)
        {
        }

        protected MouseDevice? MouseDevice { get; } = new MouseDevice();
        protected IKeyboardDevice? KeyboardDevice { get; } = new KeyboardDevice();

        public virtual void Initialize(IScreenInfoProvider screen, Action<RawInputEventArgs> onInput)
        {
            _screen = screen;
            _onInput = onInput;
        }

        public void SetInputRoot(IInputRoot root) => _inputRoot = root;

        protected void ScheduleInput(RawInputEventArgs args) => Dispatcher.UIThread.Post(() => _onInput?.Invoke(args), DispatcherPriority.Input);
    }
}
