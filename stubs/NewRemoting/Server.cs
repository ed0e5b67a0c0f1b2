// Stand-in for the NewRemoting RPC library (not served): the server side. Serves one instance through one interface;
// each connection's calls are invoked on it by reflection, and subscribed events are forwarded to that connection.
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Microsoft.Extensions.Logging;

namespace NewRemoting
{
    public class Server
    {
        private readonly TcpListener _listener;
        private readonly AuthenticationInformation _authentication;
        private readonly ILogger _logger;
        private readonly List<Connection> _connections = new();
        private object _instance;
        private Type _interface;
        private Thread _acceptThread;

        public Server(int port, AuthenticationInformation authentication = null, ILogger logger = null)
        {
            _listener = new TcpListener(IPAddress.Any, port);
            _authentication = authentication;
            _logger = logger;
        }

        public bool IsRunning { get; private set; }

        /// <summary>The instance that clients reach through RequestRemoteInstance&lt;T&gt;().</summary>
        public void RegisterService<T>(T instance) where T : class
        {
            _instance = instance;
            _interface = typeof(T);
        }

        public void StartListening()
        {
            _listener.Start();
            IsRunning = true;
            _acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "NewRemoting server" };
            _acceptThread.Start();
        }

        public void Terminate(bool wait)
        {
            IsRunning = false;
            _listener.Stop();
            lock (_connections)
            {
                foreach (var c in _connections)
                    c.Close();
                _connections.Clear();
            }
            if (wait)
                _acceptThread?.Join(5000);
        }

        private void AcceptLoop()
        {
            while (IsRunning)
            {
                try
                {
                    var connection = new Connection(this, _listener.AcceptTcpClient());
                    lock (_connections)
                        _connections.Add(connection);
                    new Thread(connection.Run) { IsBackground = true, Name = "NewRemoting connection" }.Start();
                }
                catch (Exception ex)
                {
                    if (IsRunning)
                        _logger?.LogWarning(ex, "NewRemoting accept failed: {0}", ex.Message);
                }
            }
        }

        private MethodInfo FindMethod(string name, string[] types)
        {
            return _interface.GetMethods().Concat(_interface.GetInterfaces().SelectMany(i => i.GetMethods()))
                .FirstOrDefault(m => m.Name == name && Wire.Signature(m).SequenceEqual(types ?? Array.Empty<string>()));
        }

        private EventInfo FindEvent(string name)
        {
            return _interface.GetEvent(name) ?? _interface.GetInterfaces().Select(i => i.GetEvent(name)).FirstOrDefault(e => e != null);
        }

        private class Connection
        {
            private readonly Server _server;
            private readonly TcpClient _tcp;
            private readonly Wire _wire;
            private readonly Dictionary<string, Delegate> _subscriptions = new();

            public Connection(Server server, TcpClient tcp)
            {
                _server = server;
                _tcp = tcp;
                _wire = new Wire(tcp.GetStream());
            }

            public void Run()
            {
                try
                {
                    var hello = _wire.Receive();
                    var auth = _server._authentication;
                    if (hello == null || hello.Kind != "auth" ||
                        (auth != null && !string.IsNullOrEmpty(auth.Password) && (hello.Name != auth.UserName || hello.Error != auth.Password)))
                    {
                        _wire.Send(new Message { Kind = "auth", Error = "Authentication failed" });
                        return;
                    }
                    _wire.Send(new Message { Kind = "auth" });

                    Message msg;
                    while ((msg = _wire.Receive()) != null)
                    {
                        var request = msg;
                        ThreadPool.QueueUserWorkItem(_ => Answer(request));
                    }
                }
                catch (Exception ex)
                {
                    _server._logger?.LogDebug(ex, "NewRemoting connection ended: {0}", ex.Message);
                }
                finally
                {
                    Close();
                    lock (_server._connections)
                        _server._connections.Remove(this);
                }
            }

            private void Answer(Message msg)
            {
                var answer = new Message { Id = msg.Id, Kind = "result" };
                try
                {
                    if (msg.Kind == "call")
                    {
                        var method = _server.FindMethod(msg.Name, msg.Types) ?? throw new MissingMethodException(_server._interface.Name, msg.Name);
                        var parameters = method.GetParameters();
                        var args = parameters.Select((p, i) => Wire.Convert(msg.Args?[i], p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType)).ToArray();
                        answer.Result = method.Invoke(_server._instance, args);
                        answer.Args = args;
                    }
                    else if (msg.Kind == "sub" || msg.Kind == "unsub")
                    {
                        Subscribe(msg.Kind == "sub", msg.Name);
                    }
                }
                catch (Exception ex)
                {
                    var inner = ex is TargetInvocationException tie && tie.InnerException != null ? tie.InnerException : ex;
                    answer.Error = inner.GetType().Name + ": " + inner.Message;
                }

                try
                {
                    _wire.Send(answer);
                }
                catch (Exception ex)
                {
                    _server._logger?.LogDebug(ex, "NewRemoting answer not sent: {0}", ex.Message);
                }
            }

            private void Subscribe(bool add, string eventName)
            {
                var ev = _server.FindEvent(eventName) ?? throw new MissingMemberException(_server._interface.Name, eventName);
                lock (_subscriptions)
                {
                    if (add && !_subscriptions.ContainsKey(eventName))
                    {
                        // A handler of the event's own delegate type that packs its arguments and calls Forward.
                        var parameters = ev.EventHandlerType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
                        var pack = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
                        var body = Expression.Call(Expression.Constant(this), typeof(Connection).GetMethod(nameof(Forward), BindingFlags.NonPublic | BindingFlags.Instance), Expression.Constant(eventName), pack);
                        var handler = Expression.Lambda(ev.EventHandlerType, body, parameters).Compile();
                        ev.AddEventHandler(_server._instance, handler);
                        _subscriptions[eventName] = handler;
                    }
                    else if (!add && _subscriptions.Remove(eventName, out var handler))
                    {
                        ev.RemoveEventHandler(_server._instance, handler);
                    }
                }
            }

            private void Forward(string eventName, object[] args)
            {
                try
                {
                    var sent = args.Select(a => ReferenceEquals(a, _server._instance) ? new Wire.ServedInstance() : a).ToArray();
                    _wire.Send(new Message { Kind = "event", Name = eventName, Args = sent });
                }
                catch (Exception ex)
                {
                    _server._logger?.LogDebug(ex, "NewRemoting event {0} not sent: {1}", eventName, ex.Message);
                }
            }

            public void Close()
            {
                lock (_subscriptions)
                {
                    foreach (var s in _subscriptions)
                        _server.FindEvent(s.Key)?.RemoveEventHandler(_server._instance, s.Value);
                    _subscriptions.Clear();
                }
                _tcp.Dispose();
            }
        }
    }
}
