/*
 * Listens on UDP ports that the server also binds and waits for the first datagram whose parsed
 * value matches. Also sends single datagrams from throwaway sockets.
 */
using System.Net;
using System.Net.Sockets;

namespace EchoServer.Tests;

/// <summary>
/// A listener on a broadcast port that shares it with the server's own listeners.
/// </summary>
sealed class Listener : IDisposable
{
    private readonly UdpClient _client = new(AddressFamily.InterNetwork);

    public Listener(int port)
    {
        // ReuseAddress has to be set before Bind; without it the bind fails while the server holds
        // the port.
        _client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        _client.Client.Bind(new IPEndPoint(IPAddress.Any, port));
    }

    /// <summary>Parses datagrams until one matches; fails after the timeout.</summary>
    public T WaitFor<T>(Func<byte[], T> parse, Func<T, bool> match, int timeoutMs = 5000)
    {
        var end = Environment.TickCount64 + timeoutMs;
        while (Environment.TickCount64 < end)
        {
            var task = _client.ReceiveAsync();
            // The remaining time is clamped to at least 1 ms, so Wait never gets zero or a
            // negative value near the deadline.
            if (!task.Wait((int)Math.Max(1, end - Environment.TickCount64)))
            {
                break;
            }
            // Exceptions thrown by parse are not caught, so a malformed datagram fails the wait
            // instead of being skipped.
            var value = parse(task.Result.Buffer);
            if (match(value))
            {
                return value;
            }
        }
        throw new TimeoutException("No matching datagram received.");
    }

    public void Dispose() => _client.Dispose();

    public static void Send(IPAddress address, int port, byte[] data, IPAddress from = null)
    {
        // Port 0 lets the OS pick a free source port.
        using var client = new UdpClient(new IPEndPoint(from ?? IPAddress.Any, 0));
        client.Send(data, data.Length, new IPEndPoint(address, port));
    }
}
