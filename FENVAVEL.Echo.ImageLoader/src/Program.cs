/*
 * Runs a line-driven control loop on standard input that collects image settings, loads an image
 * through Magick.NET, packs its pixels into 64-byte beats in a memory-mapped buffer, and starts a
 * DMA send through DmaCore. Commands such as Resize, Slice, Path, ContentId and TxTimeout only
 * store values in static fields, and Load and Transfer act on those values. Load expects Path to
 * have been set first, and Transfer needs a successful Load because it sends the length that Load
 * stored. Replies go to standard output as "Name|value" lines, and error text also goes to
 * standard error.
 */
using ImageMagick;
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Logging;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.IO.MemoryMappedFiles;
using System.Buffers.Binary;

namespace FENVAVEL.Echo.ImageLoader
{
    /// <summary>
    /// ArgCount and the later members count up from 1 after Success, and UnknownError is the value
    /// set when an unhandled exception ends the process.
    /// </summary>
    enum ExitCode
    {
        Success = 0,
        ArgCount,
        MissingArgument,
        InvalidArgument,
        InitializationError,
        GenerationFailed,
        DuplicateProcess,

        UnknownError = int.MaxValue,
    }

    class Program
    {
        /// <summary>
        /// These flag bits fill the three low bits of each beat's 32-bit header, and the content id
        /// sits above them.
        /// </summary>
        const uint SOF = 0x2;
        const uint TLast = 0x1;
        const uint EOF = 0x4;
        /// <summary>
        /// Sixteen pixels of three 10-bit channels take 480 bits, which is 60 bytes, and this
        /// leaves the last 4 bytes of a 64-byte beat for the header.
        /// </summary>
        const int PixelsPerBeat = 16; // pixels per 64 byte beat
        const int BytesPerBeat = 64;
        const int ChannelsPerPixel = 3; // RBG
        const string RS = "\n\r";
        const string US = "|";

        static readonly TraceQueue Log = new TraceQueue(Assembly.GetExecutingAssembly().GetName().Name);
        /// <summary>
        /// Keys are matched exactly against the text before the first "|" of each input row, and
        /// rows with an unknown name are ignored without any reply.
        /// </summary>
        static readonly Dictionary<string, Action<string>> _commandHandlers = new Dictionary<string, Action<string>>
        {
            ["Resize"] = Resize,
            ["ContentId"] = ContentId,
            ["Slice"] = Slice,
            ["Path"] = Path,
            ["Load"] = Load,
            ["TxTimeout"] = TxTimeout,
            ["Transfer"] = Transfer,
        };

        /// <summary>
        /// The opened image is cached across Load commands, and Resize acts on this cached object,
        /// so a later resize resamples the already resized pixels.
        /// </summary>
        static MagickImage? _currentImage = null;
        static MemoryMappedViewAccessor? _dmaBuffer = null;
        static DmaCore? _dmaCore;
        static uint _dmaLength = 0;

        const string TempDir = "/tmp/magick-temp";
        static bool _showProgress = false;
        static string _lastError = string.Empty;
        /// <summary>
        /// A null value means the setting is off. Load uses the resize size as the output size, and
        /// a slice then replaces that size and sets the origin.
        /// </summary>
        static ValueTuple<uint, uint>? _resize = null;
        static ValueTuple<int, int, uint, uint>? _slice = null;
        /// <summary>
        /// The value is kept in a ushort. LoadIntoDma keeps only its low 12 bits and shifts them up
        /// by 3 before writing the header.
        /// </summary>
        static ushort _contentId = 0xe0;
        static string _filepath = string.Empty;
        /// <summary>
        /// The timeout is in milliseconds and is passed to DmaCore.Send. TxTimeout stores only
        /// ushort values here, so the range is 0 to 65535.
        /// </summary>
        static int _txTimeout = 1000;

        static void Main(string[] args)
        {
            if (Constants.IsEmbeddedPlatform)
                TraceQueue.SetSyslogServerAddress("127.0.0.1", 520);

            Console.CancelKeyPress += (e, m) => Exit(ExitCode.Success);
            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // With --debug the process blocks in this loop until a debugger attaches, so nothing
            // after it runs before then.
            if (Array.IndexOf(args, "--debug") != -1)
            {
                Console.WriteLine(@"Set a breakpoint then attach debugger...");

                while (!Debugger.IsAttached)
                {
                    Thread.Sleep(100);
                }
            }


            // The mutex is kept until Main returns, so a second copy cannot start while this one
            // runs.
            using Mutex mutex = new Mutex(false, @"Global\DMA-STILL-LOAD");
            {
                // we're locking on naked mutex since we have no UI
                if (!mutex.WaitOne(TimeSpan.FromSeconds(1)))
                {
                    string msg = "Instance already running, exiting";
                    Log.Error(msg);
                    Console.WriteLine(msg);
                    Exit(ExitCode.DuplicateProcess);
                    return;
                }
            }

            // A missing or unparsable level falls back to Information.
            var logLevelString = NextArgValue(args, "-logLevel");
            var result = Enum.TryParse<LogLevel>(logLevelString, out LogLevel logLevel);
            if (String.IsNullOrEmpty(logLevelString) || !result)
                logLevel = LogLevel.Information;
            TraceQueue.Level = logLevel;

            var memoryMappedFile = NextArgValue(args, "-mmap");
            if (args.Contains("-mmap") && string.IsNullOrEmpty(memoryMappedFile))
            {
                Console.WriteLine("Error: Must provide a valid string after \"-mmap\"");

                Exit(ExitCode.InvalidArgument);
            }
            if (string.IsNullOrEmpty(memoryMappedFile))
            {
                memoryMappedFile = Constants.IsEmbeddedPlatform ? "/dev/mem" : "MmapCompositor";
            }

            using MemoryMappedFile mmapFile = CreateOrOpen(memoryMappedFile, 0xFFFFFFFF);
            // For /dev/mem the view starts at a fixed physical offset, and for any other file it
            // starts at offset 0. LoadIntoDma writes into this view and checks image size against
            // its capacity.
            _dmaBuffer = mmapFile.CreateViewAccessor(memoryMappedFile != "/dev/mem" ? 0 : 0x77D70000L, 132710400L);

            if (args.Contains("-p"))
            {
                _showProgress = true;
            }


            if (Constants.IsEmbeddedPlatform)
            {
                string? xsaFile = NextArgValue(args, "-xsa");

                if (string.IsNullOrEmpty(xsaFile) || !File.Exists(xsaFile))
                {
                    if (Constants.IsEmbeddedPlatform)
                        xsaFile = "/etc/echo/platform.xsa";
                    else
                    {
                        Console.WriteLine("No XSA file provided. Use -xsa argument");
                        Exit(ExitCode.InvalidArgument);
                    }
                }

                ushort pace;
                var paceString = NextArgValue(args, "-pace");
                // A missing pace, or one outside the ushort range, becomes 32, and this value is
                // written to the core's minimum pace register on each send.
                if (String.IsNullOrEmpty(paceString) || !ushort.TryParse(paceString, out pace))
                    pace = 32;

                try
                {
                    DevMem.Initialize(memoryMappedFile, xsaFile);
                }
                catch (Exception e)
                {
                    Log.Error(e, @"Failed to initialize DevMem, " + e.Message);
                    Exit(ExitCode.InitializationError);
                    return;
                }

                // When this fails, Exit only records the exit code and does not end the process,
                // so Main returns right after it.
                if (!DevMem.OpenCore("fenvavel.int:user:rd_dma2pbus_tx:1.0",
                    m => m.FullName.EndsWith("dma_still_load"), out FpgaCore core))
                {
                    Log.Error("Can't find dma_still_load DMA core");
                    Exit(ExitCode.InitializationError);
                    return;
                }
                else
                {
                    Log.Info($"Found {core.Info.FullName} @ 0x{core.Info.BaseAddress:X8}");
                }
                // _dmaCore is created only on the embedded platform, so elsewhere Transfer reports
                // "DMA not initalized" while Load still fills the buffer.
                _dmaCore = new DmaCore(core, pace);
            }

            State("Idle");

            ClearError();

            MagickNET.Initialize();

            // Starting from an empty string makes the first pass run no command and go straight to
            // reading input. The loop ends when ReadLine returns null at end of input.
            string? readLine = string.Empty;
            while (readLine != null)
            {
                // A row is split on "|" into a name and an argument, and any text after a second
                // "|" is dropped. "Resize|1920x1080" gives ("Resize", "1920x1080"), and "Load"
                // gives ("Load", "").
                var commands = readLine.Split(RS, StringSplitOptions.RemoveEmptyEntries)
                    .Select(row => row.Split(US))
                    .Select(units => units.Length == 1 ? (units[0], string.Empty) : (units[0], units[1]));

                foreach (var command in commands)
                {
                    var (name, argument) = command;
                    if (_commandHandlers.TryGetValue(name, out var handler))
                        handler(argument);
                }

                // Because ReadLine removes the line ending, each line normally holds one command.
                readLine = Console.ReadLine();
            }
            Exit(ExitCode.Success);
        }

        /// <summary>
        /// The message goes to the log and to standard error, while standard output gets only
        /// "State|Error". _lastError remembers that an error is pending so ClearError can close it.
        /// </summary>
        static void Error(string msg)
        {
            Log.Error(msg);
            _lastError = msg;
            Console.Error.WriteLine(msg);
            Console.WriteLine("State" + US + "Error");
        }

        /// <summary>
        /// An empty line goes to standard error only when an error is pending, which marks the end
        /// of the previous error text for the reader.
        /// </summary>
        static void ClearError()
        {
            if (!string.IsNullOrEmpty(_lastError))
            {
                Console.Error.WriteLine();
                _lastError = String.Empty;
            }
        }

        static void State(string msg)
        {
            Send(msg, "State");
        }

        /// <summary>
        /// CallerMemberName puts the calling handler's name before the text, so Send inside Resize
        /// writes "Resize|WxH". Calls through State write "State|..." because State is the caller.
        /// </summary>
        static void Send(string msg, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            var text = caller + US + msg;
            Log.Debug(text);
            Console.WriteLine(text);
        }

        /// <summary>
        /// An empty argument clears the resize and echoes "Resize|". A bad argument also clears it
        /// and reports an error.
        /// </summary>
        static void Resize(string argument)
        {
            if (string.IsNullOrEmpty(argument))
            {
                Send(string.Empty);
                ClearError();
                _resize = null;
                return;
            }

            // "1920x1080" splits into "1920" and "1080". Input such as "1920x" or "axb" fails
            // parsing and reaches the error branch.
            var parts = argument.Split('x');
            if (parts.Length != 2 || !uint.TryParse(parts[0], out uint w) || !uint.TryParse(parts[1], out uint h))
            {
                Error("Malform resize syntax: \"" + argument + "\", should be WxH");
                _resize = null;
                return;
            }

            Send($"{w}x{h}");
            ClearError();
            _resize = (w, h);
        }

        static void ContentId(string argument)
        {
            // && binds tighter than ||, so this accepts either a "0x"-prefixed hex value or a
            // plain decimal value. Input that is neither, or that is too large for a ushort, is
            // ignored without any reply.
            if (argument.StartsWith("0x", StringComparison.OrdinalIgnoreCase) &&
                ushort.TryParse(argument.AsSpan(2), System.Globalization.NumberStyles.HexNumber,
                                System.Globalization.CultureInfo.InvariantCulture, out var hValue) ||
                ushort.TryParse(argument, System.Globalization.NumberStyles.Integer,
                                System.Globalization.CultureInfo.InvariantCulture, out hValue))
            {
                // A reply is sent only when the value changes, in three-digit hex such as
                // "ContentId|0x0E0".
                if (_contentId != hValue)
                {
                    _contentId = hValue;
                    Send($"0x{_contentId:X3}");
                }
            }
        }

        static void Slice(string argument)
        {
            if (string.IsNullOrEmpty(argument))
            {
                Send(string.Empty);
                ClearError();
                _slice = null;
                return;
            }

            // "{10,20,640,480}" loses its braces and splits into four parts. x and y parse as int
            // and may be negative, while w and h parse as uint.
            var clean = argument.Trim('{','}');
            var parts = clean.Split(',');
            if (parts.Length != 4 ||
               !int.TryParse(parts[0], out var x) || !int.TryParse(parts[1], out var y) ||
               !uint.TryParse(parts[2], out var w) || !uint.TryParse(parts[3], out var h))
            {
                Error("Malform slice syntax: \"" + argument + "\", should be {x,y,w,h}");
                _slice = null;
                return;
            }

            Send($"{{{x},{y},{w},{h}}}");
            ClearError();
            _slice = (x, y, w, h);
        }

        /// <summary>
        /// The file is only checked for existence here, and on failure the path keeps its previous
        /// value.
        /// </summary>
        static void Path(string argument)
        {
            if (!File.Exists(argument))
            {
                Error("File not found: " + argument);
                return;
            }

            Send("\"" + argument + "\"");
            ClearError();
            _filepath = argument;
        }

        static void TxTimeout(string argument)
        {

            // A value that does not fit in a ushort, such as 70000, fails here and leaves the
            // timeout unchanged.
            if(ushort.TryParse(argument, System.Globalization.NumberStyles.Integer,
                                System.Globalization.CultureInfo.InvariantCulture, out var hValue))
            {
                _txTimeout = hValue;
                Send($"{_txTimeout}");
                ClearError();
                return;
            }
            Error("Malform txTimeout syntax: \"" + argument + "\", should be uint 16");
        }

        /// <summary>
        /// Load opens the image once, resizes it, cuts the slice, packs it into the DMA buffer, and
        /// reports each step as a State line. It ends with "Size|n", where n is the byte length
        /// that Transfer will send.
        /// </summary>
        static void Load(string argument)
        {
            if (!File.Exists(_filepath))
            {
                Error("File not found: " + _filepath);
                return;
            }

            Log.Info("Converting \"" + _filepath + "\" and writing to DMA");

            // Once an image is cached, only the same path can be loaded again, so a different path
            // is refused.
            if (_currentImage != null && !_filepath.Equals(_currentImage.FileName))
            {
                Error("Can't switch to new image");
                return;
            }

            State("Opening Image");

            if (_currentImage == null)
            {
                MagickReadSettings settings = new MagickReadSettings()
                {
                    Depth = 16
                };

                try
                {
                    _currentImage = new MagickImage(_filepath, settings);

                    if (_showProgress)
                        _currentImage.Progress += OnImageProgress;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, @"failed to open " + _filepath);
                    Error(ex.Message);
                    return;
                }

                State("Image Opened");
                
                // The color space conversion runs only on the first open, so the cached image is
                // already sRGB on later loads.
                if (_currentImage.ColorSpace != ColorSpace.sRGB)
                {
                    Log.Info(@"Converting colorspace to sRGB");
                    _currentImage.TransformColorSpace(ColorProfile.SRGB);
                }
            }
            else
            {
                State("Image Opened");
            }

            State("Image Converted");

            uint height = _currentImage.Height;
            uint width = _currentImage.Width;
            Log.Debug($"Source image is {width}x{height}");

            // With a resize set, the output size follows it even when the image already has that
            // size, and the resample runs only when the sizes differ.
            if (_resize != null)
            {
                (width, height) = _resize.Value;

                if (_currentImage.Width != width || _currentImage.Height != height)
                {
                    Log.Info($"Resize to {width}x{height}");
                    _currentImage.FilterType = FilterType.Mitchell;
                    _currentImage.Resize(new MagickGeometry(width, height)
                    {
                        IgnoreAspectRatio = true
                    });
                    Log.Debug($"Image is now {_currentImage.Width}x{_currentImage.Height}");
                }
            }

            State("Image Resized");

            int x = 0;
            int y = 0;
            // The slice is taken from the image after any resize, and its width and height replace
            // the output size used for packing.
            if (_slice != null)
            {
                (x, y, width, height) = _slice.Value;
            }

            ushort[]? pixelData;
            try
            {
                // With 16-bit read depth each channel comes back as a ushort from 0 to 65535, in
                // R,G,B order per pixel, giving width*height*3 values.
                pixelData = _currentImage.GetPixels().ToShortArray(x, y, width, height, PixelMapping.RGB) ?? Array.Empty<ushort>();
            }
            catch (ArgumentException)
            {
                // Magick.NET throws for an area past the image's edge or of zero size.
                pixelData = Array.Empty<ushort>();
            }

            if (pixelData.Length == 0)
            {
                string msg = $"Failed to get pixel data from {_filepath}, {{{x},{y},{width},{height}}}";
                Error(msg);
                Log.Error(msg);
                return;
            }
            else
            {
                State("Image Sliced");
            }

            // The returned length is stored so Transfer can send it, and 0 means the packed image
            // did not fit the buffer.
            _dmaLength = LoadIntoDma(_contentId, width, height, pixelData, _dmaBuffer);

            if (_dmaLength == 0)
            {
                string msg = "Failed to load " + _filepath + " into dma buffer";
                Error(msg);
                Log.Error(msg);
                return;
            }
            else
            {
                State("Image Loaded");
                Console.WriteLine($"Size{US}{_dmaLength}");
            }
        }

        static Percentage _lastProgress = new Percentage(0);
        private static void OnImageProgress(object? sender, ProgressEventArgs e)
        {
            // A drop in percentage means a new operation has started, so the baseline resets
            // without printing.
            if (e.Progress < _lastProgress)
            {
                _lastProgress = e.Progress;
                return;
            }

            // A line is printed only after at least 10 percentage points of progress since the
            // last one, so going from 0 to 9.9 prints nothing and reaching 10 prints once.
            if (e.Progress.ToDouble() - _lastProgress.ToDouble() >= 10)
            {
                _lastProgress = e.Progress;
                var labels = e.Origin?.Split('/') ?? new[] { "Unknown" };
                Console.WriteLine($"Progress{US}{labels[0]} {e.Progress}");
            }
        }

        static void Transfer(string argument)
        {
            // LoadIntoDma returns either 0 or a multiple of 64, so any value below one beat means
            // no image has been loaded. This also blocks "Abort" until an image has been loaded.
            if (_dmaLength < BytesPerBeat)
            {
                Error("No image in DMA Buffer");
                return;
            }

            if (_dmaCore == null)
            {
                Error("DMA not initalized");
                return;
            }

            var rslt = DmaCore.SendResult.Success;
            // DmaCore.Send with a length of 0 writes the disable configuration, pulses the sync
            // register and returns Cancelled.
            if (argument == "Abort")
            {
                ClearError();
                State("Aborting Transfer");
                rslt = _dmaCore.Send(0U, _txTimeout);
            }
            else
            {
                ClearError();
                State("Sending Image");
                rslt = _dmaCore.Send(_dmaLength, _txTimeout);
            }

            switch (rslt)
            {
                case DmaCore.SendResult.Success:
                    {
                        Log.Info("DMA Complete");
                        State("Complete");
                        break;
                    }

                case DmaCore.SendResult.Timeout:
                    {
                        Error($"DMA failed to complete after {_txTimeout}ms");
                        break;
                    }

                case DmaCore.SendResult.ExistingTransfer:
                    {
                        Error("DMA already in progress");
                        break;
                    }

                case DmaCore.SendResult.Cancelled:
                    {
                        Log.Info("DMA Cancelled");
                        State("Image Loaded");
                        break;
                    }
            }
        }

        /// <summary>
        /// Exit can be reached from Ctrl+C, ProcessExit, the unhandled-exception handler and Main.
        /// This flag makes only the first call set the code and close the trace queue.
        /// </summary>
        static bool _isShuttingDown;
        /// <summary>
        /// Will shut down this process.
        /// </summary>
        /// <param name="exitCode">The process exit code.</param>
        private static void Exit(ExitCode exitCode)
        {
            if (_isShuttingDown)
                return;

            _isShuttingDown = true;
            Environment.ExitCode = (int)exitCode;
            Log.Debug("shutting down.");
            TraceQueue.Close();
        }

        /// <summary>
        /// Process is exiting.
        /// </summary>
        private static void CurrentDomain_ProcessExit(object? sender, EventArgs e)
        {
            Exit(ExitCode.Success);
        }

        /// <summary>
        /// An exception happened somewhere without being handled.  We will attempt an exit, though the stability of continuing
        /// is in question.  Users really need to fix unhandled exceptions.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object? sender, UnhandledExceptionEventArgs e)
        {
            // For non-terminating exceptions the process keeps running and only logs the error.
            var message = "Unhandled Exception: " + (e.ExceptionObject is Exception ex ? ex.Message : e.ExceptionObject?.ToString());
            if (e.IsTerminating)
            {
                Log.Fatal(e.ExceptionObject as Exception, message);
                Exit(ExitCode.UnknownError);
            }
            else Log.Error(e.ExceptionObject as Exception, message);
        }
        /// <summary>
        /// This returns the argument after the flag, or null when the flag is absent, is last, or
        /// is followed by an empty string. When the flag is missing, IndexOf gives -1, so argIdx is
        /// 0 and the result is null. For example, ["-pace","40"] with "-pace" gives "40".
        /// </summary>
        static string? NextArgValue(string[] args, string firstArg)
        {
            var argIdx = Array.IndexOf(args, firstArg) + 1;
            return argIdx > 0 && args.Length > argIdx && !string.IsNullOrEmpty(args[argIdx]) ?
                args[argIdx] : null;
        }

        /// <summary>
        /// The file is opened with read/write sharing so other processes can open the same file at
        /// the same time.
        /// </summary>
        public static MemoryMappedFile CreateOrOpen(string name, long capacity)
        {
            var alreadyExists = File.Exists(name);
            using FileStream fileStream = new FileStream(
                name,
                FileMode.OpenOrCreate,
                FileAccess.ReadWrite,
                FileShare.ReadWrite);

            // Off the embedded platform the file is grown to the full capacity so that a mapping
            // of that size can be created. On the embedded platform the device file is used as it
            // is.
            if (!Constants.IsEmbeddedPlatform) fileStream.SetLength(capacity);

            MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(
                fileStream,
                null,
                capacity,
                MemoryMappedFileAccess.ReadWrite,
                HandleInheritability.None,
                false);

            return mmf;
        }

        /// <summary>
        /// Each image row is padded to a whole number of 64-byte beats. Every beat holds up to 16
        /// packed pixels in bytes 0 to 59 and a little-endian header in bytes 60 to 63. The method
        /// returns the byte count written, or 0 without writing anything when the image does not
        /// fit.
        /// </summary>
        static uint LoadIntoDma(ushort contentId, uint width, uint height, ushort[] pixelData, MemoryMappedViewAccessor dmaBuffer)
        {
            /* References:
                https://github.com/Xilinx/embeddedsw/blob/master/XilinxProcessorIPLib/drivers/axis_switch/src/xaxis_switch_32.h
                https://developer.skyworksinc.com/hc/en-us/articles/4404708814093-Skyworks-DES-Serializer-Deserializer-Developer-s-Guide#dvp

                Packing math:  (length / pixels in beat) + length % beat
             */

            var beatsPerRow = width / PixelsPerBeat + (width % PixelsPerBeat != 0? 1 : 0);
            // For a width of 1920 there are 120 beats per row, and a height of 1080 gives 129600
            // beats, which is 8294400 bytes. For a width of 100 there are 6 full beats plus 1
            // partial, so 7 per row.
            var beats = beatsPerRow * height;
            if (beats * BytesPerBeat > dmaBuffer.Capacity)
            {
                return 0;
            }

            int idx = 0;
            var buffer = new byte[BytesPerBeat];
            for (var beat = 0; beat < beats; beat++)
            {
                // rowOffset is the index of the first pixel of this beat within its row. For a
                // width of 100 the seventh beat of a row has rowOffset 96, so it holds only 4
                // pixels and the rest of its data bytes stay zero.
                var rowOffset = (beat % beatsPerRow) * PixelsPerBeat;
                var pixelsInBeat = Math.Min(width - rowOffset, PixelsPerBeat);
                var rgb = pixelData.AsSpan(idx, (int)pixelsInBeat * ChannelsPerPixel);
                idx += (int)pixelsInBeat * ChannelsPerPixel;

                PackDataBeat(buffer, rgb);

                // The content id's low 12 bits sit above the 3 flag bits. For 0xE0 the header base
                // is 0x700, and the first beat of a one-beat image would be 0x707.
                var header = (contentId & 0xFFFu) << 3;
                if (beat == 0) header |= SOF;
                // TLast marks the final beat of each row, including a partial beat. With a width
                // of 100, 100-96=4 is at most 16, so the seventh beat gets TLast.
                if (width - rowOffset <= PixelsPerBeat) header |= TLast;
                if (beat + 1 == beats)  header |= EOF;
                BinaryPrimitives.WriteUInt32LittleEndian(buffer.AsSpan(60), header);

                dmaBuffer.WriteArray(beat * BytesPerBeat, buffer, 0, BytesPerBeat);
            }
            return (uint)(beats*BytesPerBeat);
        }

        static readonly ushort[] PixelValues = new ushort[ChannelsPerPixel];
        /// <summary>
        /// Values are written into the shared PixelValues scratch array, so calls to this method
        /// must not overlap.
        /// </summary>
        static void PackDataBeat(Span<byte> buffer, ReadOnlySpan<ushort> rgbValues)
        {
            // Channels are laid out as back-to-back 10-bit fields starting at bit 0 of byte 0,
            // with the least significant bits first.
            int currentBit = 0;
            int pixelCount = rgbValues.Length / ChannelsPerPixel;

            int bufferLength = buffer.Length;
            buffer.Fill(0); // clear the span before packing with zeros

            for (int i = 0; i < pixelCount; i++)
            {
                // Each pixel is stored in the order green, blue, red, which differs from the R,G,B
                // order that ToShortArray returns.
                PixelValues[0] = rgbValues[i * ChannelsPerPixel + 1]; /* Green */
                PixelValues[1] = rgbValues[i * ChannelsPerPixel + 2]; /* Blue */
                PixelValues[2] = rgbValues[i * ChannelsPerPixel + 0]; /* Red */

                for (int j = 0; j < ChannelsPerPixel; j++)
                {
                    // The ushort is promoted to int, so 65535*1024 fits without overflow. 65535
                    // maps to 1024, which the clamp below lowers to 1023, and 32768 maps to 512.
                    ushort channelValue = (ushort)(PixelValues[j] * (1 << 10) / ushort.MaxValue); //scale RGB from U16 to U10

                    if (channelValue > 1023) channelValue = 1023; // clamp

                    // Because a 10-bit field at bit offset 7 spans 17 bits, each field touches at
                    // most two bytes. The last field of a full beat starts at bit 470, which is
                    // byte 58 at offset 6, so it ends inside byte 59.
                    int byteIndex = currentBit / 8;

                    int bitOffset = currentBit % 8;

                    /* Allow for overflow in bit shift*/
                    uint shiftedValue = ((uint)channelValue) << bitOffset;

                    // OR is used because the low bits of this byte may already hold the end of the
                    // previous channel. The Fill(0) above is what makes this correct.
                    buffer[byteIndex] |= (byte)(shiftedValue & 0xFF);

                    /* Allow for overflow into next byte */
                    if (byteIndex + 1 < bufferLength)
                    {
                        // The bound check keeps the carry byte inside the buffer.
                        buffer[byteIndex + 1] |= (byte)((shiftedValue >> 8) & 0xFF);
                    }

                    currentBit += 10;
                }
            }
        }
    }
}
