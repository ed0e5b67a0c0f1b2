/*
 * Runs an image-loading helper as a child process, locally for a loopback address or over an SSH
 * session through plink otherwise, and talks to it through its standard streams. Each command is
 * one line "Name|value" whose name is the calling member, so setting Resize sends
 * "Resize|640x480". The property setters only send requests; the cached values change once the
 * helper answers on stdout, where background readers dispatch each reply to a handler by name.
 * Stderr lines land in Error, and Dispose closes stdin before stopping the readers and the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;

namespace Calrevel.Hardware.Echo;

public class ImageLoader : IDisposable
{
  private readonly CancellationTokenSource _cts = new();
  private readonly Process _process;
  private readonly Dictionary<string, Action<string>> _responseHandlers;
  private int _stateChangedFlag;
  private string _fileName;
  private SizeI? _resize = null;
  private RectangleI? _slice = null;
  private const char RS = '\n';
  private const char US = '|';
  private bool _disposed;
  private static readonly TraceQueue Log = new("ImageLoader");

  public ImageLoader(string fileName, IPAddress remoteAddress)
  {
    // Keys match the reply names the helper prints; replies with other names are ignored.
    _responseHandlers = new() { ["Resize"] = OnResize, ["Slice"] = OnSlice, ["State"] = OnState, ["Path"] = v => _fileName = v };

    ProcessStartInfo s;
    if (IPAddress.Loopback.Equals(remoteAddress))
    {
      s = new("FENVAVEL.Echo.ImageLoader")
      {
        RedirectStandardInput = true,
        RedirectStandardOutput = true,
        RedirectStandardError = true,
        UseShellExecute = false,
        CreateNoWindow = true
      };
    }
    else
    {
      // A non-loopback host needs this variable, otherwise construction fails with
      // ArgumentException before any process exists.
      string pw = Environment.GetEnvironmentVariable("ROOT_SSH_PW");
      if (string.IsNullOrEmpty(pw))
      {
        Log.Error("Didn't find ROOT_SSH_PW environmental variable");
        throw new ArgumentException("ROOT_SSH_PW environmental variable not found");
      }

      s = new()
      {
        FileName = @"C:\Program Files\PuTTY\plink.exe",
        Arguments = $"-ssh root@{remoteAddress} -pw {QuoteArgument(pw)} \" /opt/apps/dotnet/dotnet /home/zenrolio/SyrovioServer/FENVAVEL.Echo.ImageLoader.dll -- -logLevel Debug\"",
        RedirectStandardInput = true,
        RedirectStandardOutput = true,
        RedirectStandardError = true,
        UseShellExecute = false,
        CreateNoWindow = true
      };
    }

    _process = new() { StartInfo = s };

    var ct = _cts.Token;
    // Start, both reader loops and the first Path command run in the background, so the
    // constructor returns before the helper is up. The reader tasks are not awaited.
    Task.Run(() =>
    {
      _process.Start();
      ProcessResponsesAsync(ct);
      ProcessErrorsAsync(ct);
      _process.StandardInput.WriteLine($"Path{US}{fileName}");
    }, ct);
  }

  /// <summary>
  /// Quotes one command-line argument: backslashes before a quote are doubled and the quote
  /// escaped, and trailing backslashes are doubled, so a"b becomes "a\"b" and a\ becomes "a\\".
  /// </summary>
  private static string QuoteArgument(string value) =>
    "\"" + Regex.Replace(Regex.Replace(value, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\"";

  public SizeI? Resize
  {
    get => _resize;
    // The send does not update _resize; the value changes only when OnResize handles the helper's
    // reply.
    set
    {
      if (value is null)
      {
        Send(string.Empty);
      }
      else
      {
        Send($"{value.Value.Width}x{value.Value.Height}");
      }
    }
  }

  private void OnResize(string value)
  {
    if (string.IsNullOrEmpty(value))
    {
      _resize = default;
      return;
    }

    // "640x480" gives width 640 and height 480. On malformed input the old value is kept.
    string[] coordData = value.Split('x');
    if (coordData.Length != 2 || !int.TryParse(coordData[0], out int width) || !int.TryParse(coordData[1], out int height))
    {
      Log.Error($"Malform resize syntax: \"{value}\", should be WxH");
      return;
    }

    _resize = new(width, height);
  }

  public RectangleI? Slice
  {
    get => _slice;
    set
    {
      if (value is null)
      {
        Send(string.Empty);
      }
      else
      {
        // Braces are doubled in the interpolation, so a rectangle at 1,2 sized 3 by 4 is sent as
        // {1,2,3,4}.
        Send($"{{{value.Value.X},{value.Value.Y},{value.Value.Width},{value.Value.Height}}}");
      }
    }
  }

  private void OnSlice(string value)
  {
    if (string.IsNullOrEmpty(value))
    {
      _slice = default;
      return;
    }

    // Accepts the same {x,y,w,h} form that the Slice setter sends. Both braces are trimmed before
    // splitting.
    string[] coordData = value.Trim('{', '}').Split(',');
    if (coordData.Length != 4 ||
        !int.TryParse(coordData[0], out int x) || !int.TryParse(coordData[1], out int y) ||
        !int.TryParse(coordData[2], out int width) || !int.TryParse(coordData[3], out int height))
    {
      Log.Error($"Malform slice syntax: \"{value}\", should be {{x,y,w,h}}");
      return;
    }

    _slice = new(x, y, width, height);
  }

  public string FileName
  {
    get => _fileName;
    private set { Send(value); }
  }

  public string State { get; private set; }

  public string Error { get; private set; }

  public void Load() => Send(string.Empty);

  /// <summary>
  /// Sends "Transfer|Abort" to abort, or an empty value otherwise.
  /// </summary>
  public void Transfer(bool abort = false) => Send(abort ? "Abort" : string.Empty);

  private void OnState(string value)
  {
    State = value;
    Interlocked.Increment(ref _stateChangedFlag);
  }

  /// <summary>
  /// Reading resets the counter, so several state replies between two reads report true only once.
  /// </summary>
  public bool HasStateChanged => Interlocked.Exchange(ref _stateChangedFlag, 0) != 0;

  private void Send(string msg, [CallerMemberName] string name = null)
  {
    _process.StandardInput.WriteLine($"{name}{US}{msg}");
  }

  private async Task ProcessResponsesAsync(CancellationToken ct)
  {
    while (!ct.IsCancellationRequested)
    {
      string output = await ReadLineWithCancellationAsync(_process.StandardOutput, ct);
      if (output is null)
      {
        break;
      }

      Log.Trace("stdout: " + output);
      // Each row is split at '|'; a row without one gets an empty argument, and units after the
      // second are ignored.
      foreach ((string cmd, string argument) in output.Split(RS).Select(row => row.Split(US)).Select(units => units.Length == 1 ? (units[0], string.Empty) : (units[0], units[1].Trim())))
      {
        if (_responseHandlers.TryGetValue(cmd, out var handler))
        {
          // Handlers run on the reader's thread, not on the caller's.
          handler.Invoke(argument);
        }
      }
    }
  }

  private async Task ProcessErrorsAsync(CancellationToken ct)
  {
    while (!ct.IsCancellationRequested)
    {
      string error = await ReadLineWithCancellationAsync(_process.StandardError, ct);
      if (error is null)
      {
        break;
      }

      Log.Trace("stderr: " + error);
      // Only the latest stderr line is kept.
      Error = error;
    }
  }

  // Cancellation closes the stream so a pending read ends without waiting for data.
  private static async ValueTask<string> ReadLineWithCancellationAsync(StreamReader reader, CancellationToken ct)
  {
    using var registration = ct.Register(() => reader.BaseStream.Close());
    try
    {
      return await reader.ReadLineAsync();
    }
    catch (ObjectDisposedException) when (ct.IsCancellationRequested)
    {
      return null;
    }
  }

  protected virtual void Dispose(bool disposing)
  {
    if (!_disposed)
    {
      if (disposing)
      {
        if (_process != null)
        {
          try
          {
            // close stdin to signal EOF
            _process.StandardInput.Close();
            _cts.Cancel();
            if (!_process.WaitForExit(5000))
            {
              if (!_process.HasExited)
                _process.Kill();
            }
            _process.Dispose();
          }
          catch (Exception e)
          {
            // Failures are logged and not rethrown, so _disposed is still set and a second Dispose
            // does nothing.
            Log.Warn(e.GetType().Name + " during Dispose: " + e.Message);
          }
        }
      }

      _disposed = true;
    }
  }

  public void Dispose()
  {
    Dispose(disposing: true);
    GC.SuppressFinalize(this);
  }
}
