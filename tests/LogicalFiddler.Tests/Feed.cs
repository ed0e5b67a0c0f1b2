using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Hardware;
using uPLibrary.Networking.M2Mqtt;
using Xunit;

// The tests share one broker and the program's statics (data file path, formats).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LogicalFiddler.Tests;

/// <summary>
/// Buffers shaped as MemFiddler publishes them for LogicalFiddler, and a second broker client.
/// </summary>
internal static class Feed
{
    public const string Broker = "127.0.0.1";

    /// <summary>
    /// A config map with the given entries, each entry's words (1, 2, 3, ...) after the map.
    /// </summary>
    public static byte[] ConfigBuffer(params (ConfigType type, byte node, ushort index, byte count)[] entries)
    {
        var mapSize = 12 + 12 * entries.Length;
        var words = entries.Select(e => (ConfigTypeLookup.TryGetValue(e.type, out var f) ? f.Count : 1) * e.count).ToArray();
        var buffer = new byte[mapSize + 2 * words.Sum()];
        var acc = new MemoryBuffer(buffer);
        var map = new ConfigMap((ushort)entries.Length, acc) { TotalSize = (uint)buffer.Length };
        var offset = mapSize;
        for (var i = 0; i < entries.Length; i++)
        {
            var entry = map[i];
            entry.Type = entries[i].type;
            entry.NodeId = entries[i].node;
            entry.Index = entries[i].index;
            entry.Offset = (uint)offset;
            entry.Count = entries[i].count;
            entry.Valid = true;
            for (var w = 0; w < words[i]; w++)
                acc.Write(offset + 2 * w, (ushort)(w + 1));
            offset += 2 * words[i];
        }

        return buffer;
    }

    public static byte[] StatusBuffer(HardwareModel model, ushort version)
    {
        var buffer = new byte[StatusDeclarations.Sizes[(model, version)]];
        var acc = new MemoryBuffer(buffer);
        acc.Write(0, (ushort)model);
        acc.Write(2, version);
        return buffer;
    }

    public static MqttClient Connect(params string[] topics)
    {
        var mqtt = new MqttClient(Broker);
        mqtt.Connect($"test-{Guid.NewGuid()}", null, null, false, 0, false, null, null, true, 60);
        if (topics.Length > 0)
            mqtt.Subscribe(topics, topics.Select(_ => (byte)1).ToArray());
        return mqtt;
    }

    /// <summary>
    /// The first message on <paramref name="topic"/>, within five seconds.
    /// </summary>
    public static Task<byte[]> Next(MqttClient mqtt, string topic, [CallerLineNumber] int line = 0)
    {
        var result = new TaskCompletionSource<byte[]>();
        mqtt.MqttMsgPublishReceived += (s, e) =>
        {
            if (e.Topic == topic)
                result.TrySetResult(e.Message);
        };
        return Within(result.Task, line);
    }

    public static async Task<T> Within<T>(Task<T> task, [CallerLineNumber] int line = 0)
    {
        if (await Task.WhenAny(task, Task.Delay(5000)) != task)
            throw new TimeoutException($"awaited on line {line}");
        return await task;
    }

    /// <summary>
    /// Runs <paramref name="action"/> on <paramref name="loop"/> and waits for it, as the main form
    /// runs everything touching the view models on its one UI thread.
    /// </summary>
    public static T On<T>(EventLoopScheduler loop, Func<T> action)
    {
        var result = new TaskCompletionSource<T>();
        loop.Schedule(() =>
        {
            try
            {
                result.SetResult(action());
            }
            catch (Exception ex)
            {
                result.SetException(ex);
            }
        });
        return result.Task.GetAwaiter().GetResult();
    }
}
