// Stand-in for the NewRemoting RPC library (not served): one message per frame, a 4-byte length then JSON with type names.
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace NewRemoting
{
    internal class Message
    {
        public long Id;
        public string Kind;
        public string Name;
        public string[] Types;
        public object[] Args;
        public object Result;
        public string Error;
    }

    internal class Wire
    {
        /// <summary>Stands for the served instance itself (an event's sender), which the client replaces with its proxy.</summary>
        internal class ServedInstance
        {
        }

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
            ContractResolver = new Resolver(),
        };

        /// <summary>
        /// Objects with no constructor Json.NET can pick (e.g. DataObjectChangedEventArgs, two constructors with arguments)
        /// are made without one and filled from their members, as a binary formatter does.
        /// </summary>
        private class Resolver : DefaultContractResolver
        {
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && contract.OverrideCreator == null && contract.CreatorParameters.Count == 0 && !objectType.IsAbstract)
                    contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                return contract;
            }
        }

        private readonly Stream _stream;
        private readonly object _sendLock = new object();

        public Wire(Stream stream)
        {
            _stream = stream;
        }

        public void Send(Message msg)
        {
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, Settings));
            lock (_sendLock)
            {
                _stream.Write(BitConverter.GetBytes(body.Length));
                _stream.Write(body);
                _stream.Flush();
            }
        }

        /// <returns>null when the other side closed the connection</returns>
        public Message Receive()
        {
            var length = new byte[4];
            if (!ReadExactly(length))
                return null;
            var body = new byte[BitConverter.ToInt32(length)];
            if (!ReadExactly(body))
                return null;
            return JsonConvert.DeserializeObject<Message>(Encoding.UTF8.GetString(body), Settings);
        }

        private bool ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = _stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                    return false;
                read += n;
            }
            return true;
        }

        public static string[] Signature(MethodInfo method) => method.GetParameters().Select(p => p.ParameterType.FullName).ToArray();

        /// <summary>Brings a value read as a JSON primitive (long, double, string) to the type the member declares.</summary>
        public static object Convert(object value, Type type)
        {
            if (value == null || type == typeof(void))
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (value is JToken token)
                return token.ToObject(type);
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
                return Enum.ToObject(target, value);
            if (target == typeof(Guid))
                return Guid.Parse(value.ToString());
            if (target == typeof(TimeSpan))
                return TimeSpan.Parse(value.ToString());
            return JToken.FromObject(value).ToObject(target);
        }
    }
}
