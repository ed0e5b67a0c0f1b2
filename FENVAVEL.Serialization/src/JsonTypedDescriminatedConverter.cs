/*
 * Serializes a base type as a wrapper object {"$type": full type name, "$value": payload} so that
 * the concrete runtime type can be restored on read. The static constructor indexes every loaded
 * type assignable to BaseType by its FullName. Read looks up the name found under $type, and
 * InnerOptions chooses the options used for the payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace FENVAVEL.Serialization
{
    public class JsonTypedDescriminatedConverter<BaseType> : JsonConverter<BaseType> where BaseType : class
    {
        static JsonTypedDescriminatedConverter()
        {
            // Types are gathered once, from the assemblies loaded when the class is first used,
            // and two assignable types with the same FullName make ToDictionary throw during
            // initialization.
            DerivedTypes = AppDomain.CurrentDomain.GetAssemblies().SelectMany(domainAssembly => domainAssembly.GetTypes()).Where(type => typeof(BaseType).IsAssignableFrom(type))
                .ToDictionary(type => type.FullName, type => type);
        }

        public override bool CanConvert(Type typeToConvert)
        {
            // Only the exact base type matches, so derived types are handled by their own
            // contracts and not by this converter.
            return typeToConvert == typeof(BaseType);
        }

        public override BaseType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException();
            }

            if (!reader.Read() || reader.TokenType != JsonTokenType.PropertyName)
            {
                throw new JsonException();
            }

            if (reader.GetString() != "$type")
            {
                throw new JsonException();
            }

            if (!reader.Read() || reader.TokenType != JsonTokenType.String)
            {
                throw new JsonException();
            }

            if (!DerivedTypes.TryGetValue(reader.GetString(), out var objType))
            {
                throw new JsonException();
            }

            // The properties must come in a fixed order, $type first and then $value followed by
            // the closing brace, and any other layout throws JsonException.
            if (!reader.Read() || reader.GetString() != "$value")
            {
                throw new JsonException();
            }

            if (!reader.Read() || reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException();
            }

            // The serializer leaves the reader on the payload's EndObject, so the next Read has to
            // land on the wrapper's closing brace.
            var obj = System.Text.Json.JsonSerializer.Deserialize(ref reader, objType, InnerOptions(objType, options)) as BaseType;

            if (!reader.Read() || reader.TokenType != JsonTokenType.EndObject)
            {
                throw new JsonException();
            }

            return obj;
        }
        

        public override void Write(Utf8JsonWriter writer, BaseType value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();

            writer.WriteString("$type", value.GetType().FullName);
            writer.WritePropertyName("$value");

            System.Text.Json.JsonSerializer.Serialize(writer, value, value.GetType(), InnerOptions(value.GetType(), options));

            writer.WriteEndObject();
        }

        private static readonly Dictionary<string, Type> DerivedTypes;

        private static JsonSerializerOptions InnerOptions(Type type, JsonSerializerOptions options)
        {
            // A derived type never matches CanConvert, so the given options can be passed on
            // unchanged without re-entering this converter.
            if (type != typeof(BaseType))
            {
                return options;
            }

            // When the payload's type is BaseType itself, a copy without this converter is used;
            // otherwise serializing the payload would call Write again and nest wrappers without
            // end.
            var inner = new JsonSerializerOptions(options);
            // Iterating backwards keeps RemoveAt from shifting the indexes that have not been
            // checked yet.
            for (var i = inner.Converters.Count - 1; i >= 0; i--)
            {
                if (inner.Converters[i] is JsonTypedDescriminatedConverter<BaseType>)
                {
                    inner.Converters.RemoveAt(i);
                }
            }

            return inner;
        }
    }
}
