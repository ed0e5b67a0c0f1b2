/*
 * Wraps System.Text.Json in instance methods and static helpers that share one DefaultOptions set,
 * built once in the static constructor with this library's converters. Instance Serialize
 * overloads copy DefaultOptions on each call, while the context overloads use a caller-supplied
 * JsonSerializerContext instead. The byte and stream Deserialize paths decode UTF-8 text and then
 * deserialize with DefaultOptions. Minify rewrites existing JSON without whitespace.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using FENVAVEL.Reflection;
using JsonSerializer2 = System.Text.Json.JsonSerializer;

namespace FENVAVEL.Serialization
{
    public class JsonSerializer : ISerializer
    {
        public static readonly JsonSerializerOptions DefaultOptions;

        static JsonSerializer()
        {
            // Null members are left out on write, public fields are serialized alongside
            // properties, enums are written as their names, and a reference that would repeat an
            // object already being written is written as null.
            DefaultOptions = new JsonSerializerOptions
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                IncludeFields = true,
                Converters = { new JsonIpAddressConverter(), new JsonIPEndPointConverter(), new JsonExpandoObjectConverter(), new JsonStringEnumConverter() },
                ReferenceHandler = ReferenceHandler.IgnoreCycles,
            };
        }

        /// <summary>
        /// item.GetType() needs a non-null item, so a null item throws NullReferenceException here
        /// instead of producing "null"; the writer, stream and SerializeObject overloads behave the
        /// same way.
        /// </summary>
        public byte[] Serialize(object item)
        {
            return Serialize(item, item.GetType());
        }

        public byte[] Serialize(object item, Type type)
        {
            var options = new JsonSerializerOptions(DefaultOptions);
            var json = JsonSerializer2.Serialize(item, type, options);

            return Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// The context supplies its own options and type metadata, so DefaultOptions and its
        /// converters take no part in this overload.
        /// </summary>
        public byte[] Serialize(object item, Type type, JsonSerializerContext context)
        {
            var json = JsonSerializer2.Serialize(item, type, context);

            return Encoding.UTF8.GetBytes(json);
        }

        public void Serialize(Utf8JsonWriter writer, object item)
        {
            Serialize(writer, item, item.GetType());
        }

        public void Serialize(Utf8JsonWriter writer, object item, Type type)
        {
            var options = new JsonSerializerOptions(DefaultOptions);

            JsonSerializer2.Serialize(writer, item, type, options);
        }

        public void Serialize(Utf8JsonWriter writer, object item, Type type, JsonSerializerContext context)
        {
            JsonSerializer2.Serialize(writer, item, type, context);
        }

        public void Serialize(Stream stream, object item)
        {
            Serialize(stream, item, item.GetType());
        }

        public void Serialize(Stream stream, object item, Type type)
        {
            var options = new JsonSerializerOptions(DefaultOptions);

            JsonSerializer2.Serialize(stream, item, type, options);
        }

        public static string SerializeObject(object obj)
        {
            return JsonSerializer2.Serialize(obj, obj.GetType(), DefaultOptions);
        }

        public static string SerializeObject(object obj, Type objType)
        {
            return JsonSerializer2.Serialize(obj, objType, DefaultOptions);
        }

        public static byte[] SerializeToByteArray(object obj)
        {
            return new JsonSerializer().Serialize(obj);
        }

        public T Deserialize<T>(byte[] data)
        {
            return (T)Deserialize(data, typeof(T));
        }

        public object Deserialize(byte[] data, Type type)
        {
            var json = Encoding.UTF8.GetString(data);

            return JsonSerializer2.Deserialize(json, type, DefaultOptions);
        }

        public T Deserialize<T>(Stream stream)
        {
            return (T)Deserialize(stream, typeof(T));
        }

        public object Deserialize(Stream stream, Type type)
        {
            using var memoryStream = new MemoryStream();

            // Everything from the stream's current position to its end is buffered in memory
            // before it is deserialized.
            stream.CopyTo(memoryStream);

            return Deserialize(memoryStream.ToArray(), type);
        }

        public static T DeserializeObject<T>(string json)
        {
            return JsonSerializer2.Deserialize<T>(json, DefaultOptions);
        }

        public static T DeserializeObject<T>(string json, Action<JsonSerializerOptions> serializerOptions)
        {
            // The callback changes a copy, so DefaultOptions stays the same for every other
            // caller, and a null callback leaves the copy as it is.
            var options = new JsonSerializerOptions(DefaultOptions);

            serializerOptions?.Invoke(options);

            return JsonSerializer2.Deserialize<T>(json, options);
        }

        public static T DeserializeFromByteArray<T>(byte[] json)
        {
            return new JsonSerializer().Deserialize<T>(json);
        }

        public static string Minify(string json)
        {
            // Relaxed escaping leaves non-ASCII letters and HTML-sensitive symbols as literal
            // characters in the output instead of escaping them.
            var opts = new JsonWriterOptions
            {
                Indented = false,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
            };

            // Invalid JSON makes JsonDocument.Parse throw, so malformed input produces an
            // exception rather than a result.
            using var doc = JsonDocument.Parse(json);
            using var ms = new MemoryStream();
            using var writer = new Utf8JsonWriter(ms, opts);

            doc.WriteTo(writer);
            // Flush pushes the writer's buffered output into the MemoryStream; without it, ToArray
            // could miss the end of the document.
            writer.Flush();

            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
