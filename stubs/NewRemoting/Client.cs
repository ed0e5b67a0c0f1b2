// Stand-in for the NewRemoting RPC library (not served): the client side Calrevel names. RequestRemoteInstance<T>
// gives a proxy whose method, property and event accessor calls are sent to the Server and answered there.
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Reflection;
using Microsoft.Extensions.Logging;

namespace NewRemoting
{
    public class AuthenticationInformation
    {
        public AuthenticationInformation(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; }
        public string Password { get; }
    }

    public class ConnectionSettings
    {
        public ILogger InstanceManagerLogger { get; set; }
    }

    public class Client : IDisposable
    {
        private readonly TcpClient _tcp;
        private readonly Wire _wire;
        private readonly ConcurrentDictionary<long, TaskCompletionSource<Message>> _pending = new();
        private readonly Dictionary<string, Delegate> _handlers = new();
        private readonly ILogger _logger;
        private long _nextId;
        private object _proxy;

        public Client(string host, int port, AuthenticationInformation authenticationInformation, ConnectionSettings settings)
        {
            _logger = settings?.InstanceManagerLogger;
            _tcp = new TcpClient();
            _tcp.Connect(host, port);
            _wire = new Wire(_tcp.GetStream());
            _wire.Send(new Message { Kind = "auth", Name = authenticationInformation?.UserName, Error = authenticationInformation?.Password });
            var answer = _wire.Receive();
            if (answer == null || answer.Error != null)
            {
                _tcp.Dispose();
                throw new UnauthorizedAccessException(answer?.Error ?? "Connection closed by the server");
            }

            new Thread(ReceiveLoop) { IsBackground = true, Name = "NewRemoting client" }.Start();
        }

        public T RequestRemoteInstance<T>() where T : class
        {
            var proxy = DispatchProxy.Create<T, RemoteProxy>();
            ((RemoteProxy)(object)proxy).Owner = this;
            _proxy = proxy;
            return proxy;
        }

        internal object Call(MethodInfo method, object[] args)
        {
            if (method.IsSpecialName && (method.Name.StartsWith("add_") || method.Name.StartsWith("remove_")))
                return Subscribe(method.Name.StartsWith("add_"), method.Name.Substring(method.Name.IndexOf('_') + 1), (Delegate)args[0]);

            var msg = new Message { Id = Interlocked.Increment(ref _nextId), Kind = "call", Name = method.Name, Types = Wire.Signature(method), Args = args };
            var answer = Request(msg);
            if (answer.Error != null)
                throw new RemotingException(answer.Error);

            var parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
                if (parameters[i].ParameterType.IsByRef)
                    args[i] = Wire.Convert(answer.Args[i], parameters[i].ParameterType.GetElementType());
            return Wire.Convert(answer.Result, method.ReturnType);
        }

        private object Subscribe(bool add, string eventName, Delegate handler)
        {
            bool first, last;
            lock (_handlers)
            {
                _handlers.TryGetValue(eventName, out var current);
                var updated = add ? Delegate.Combine(current, handler) : Delegate.Remove(current, handler);
                first = current == null && updated != null;
                last = current != null && updated == null;
                if (updated == null) _handlers.Remove(eventName); else _handlers[eventName] = updated;
            }

            // The server holds one handler per event and connection, added with the first local handler and removed with the last.
            if (first || last)
                Request(new Message { Id = Interlocked.Increment(ref _nextId), Kind = first ? "sub" : "unsub", Name = eventName });
            return null;
        }

        private Message Request(Message msg)
        {
            var tcs = new TaskCompletionSource<Message>(TaskCreationOptions.RunContinuationsAsynchronously);
            _pending[msg.Id] = tcs;
            try
            {
                _wire.Send(msg);
                return tcs.Task.GetAwaiter().GetResult();
            }
            finally
            {
                _pending.TryRemove(msg.Id, out _);
            }
        }

        private void ReceiveLoop()
        {
            try
            {
                Message msg;
                while ((msg = _wire.Receive()) != null)
                {
                    if (msg.Kind == "event")
                    {
                        Delegate handler;
                        lock (_handlers)
                            _handlers.TryGetValue(msg.Name, out handler);
                        if (handler == null)
                            continue;
                        var types = handler.Method.GetParameters();
                        var args = msg.Args.Select((a, i) => a is Wire.ServedInstance ? _proxy : Wire.Convert(a, types[i].ParameterType)).ToArray();
                        ThreadPool.QueueUserWorkItem(_ => Raise(handler, args));
                    }
                    else if (_pending.TryGetValue(msg.Id, out var tcs))
                    {
                        tcs.TrySetResult(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogDebug(ex, "NewRemoting client connection ended: {0}", ex.Message);
            }

            // Closed first, so that a call sent after this fails at once instead of waiting for an answer nobody reads.
            _tcp.Dispose();
            foreach (var tcs in _pending.Values)
                tcs.TrySetException(new RemotingException("Connection to the server was lost"));
        }

        private void Raise(Delegate handler, object[] args)
        {
            try
            {
                handler.DynamicInvoke(args);
            }
            catch (Exception ex)
            {
                _logger?.LogWarning(ex, "Exception in remote event handler: {0}", ex.Message);
            }
        }

        public void Dispose()
        {
            _tcp.Dispose();
        }
    }

    public class RemoteProxy : DispatchProxy
    {
        internal Client Owner;

        protected override object Invoke(MethodInfo targetMethod, object[] args) => Owner.Call(targetMethod, args);
    }

    public class RemotingException : Exception
    {
        public RemotingException(string message) : base(message)
        {
        }
    }
}
