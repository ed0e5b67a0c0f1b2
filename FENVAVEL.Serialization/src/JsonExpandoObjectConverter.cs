/*
 * Converts JSON objects to and from ExpandoObject instances whose members hold plain values,
 * nested ExpandoObjects or index-keyed dictionaries that stand in for arrays. Read walks the
 * property tokens and turns each value into null, a bool, a string, a decimal, a nested
 * ExpandoObject or the Dictionary<int, object> built by ReadArray. Nested objects go back through
 * the serializer with the same options. Write reverses this, and WriteArrayItem turns any
 * IDictionary<int, object> back into a JSON array, so arrays keep their shape across a read and
 * write round trip.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace FENVAVEL.Serialization
{
    internal class JsonExpandoObjectConverter : JsonConverter<ExpandoObject>
    {
        public override ExpandoObject Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Only an object can be the root value here, so a top-level array, string or number
            // throws JsonException.
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException();
            }

            var expandoObject = new ExpandoObject();
            var expandoDict = expandoObject as IDictionary<string, object>;

            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndObject)
                {
                    return expandoObject;
                }

                if (reader.TokenType == JsonTokenType.PropertyName)
                {
                    var propertyName = reader.GetString();
                    reader.Read();

                    // The indexer assigns rather than adds, so a property name repeated in the
                    // input keeps only its last value. A nested object or array is fully consumed
                    // by its call, which leaves the reader on that value's closing token so the
                    // loop continues with the next property.
                    expandoDict[propertyName] = reader.TokenType switch
                    {
                        JsonTokenType.Null => null,
                        JsonTokenType.False => false,
                        JsonTokenType.True => true,
                        JsonTokenType.String => reader.GetString(),
                        JsonTokenType.Number => reader.GetDecimal(),
                        JsonTokenType.StartObject => System.Text.Json.JsonSerializer.Deserialize<ExpandoObject>(ref reader, options),
                        JsonTokenType.StartArray => ReadArray(ref reader, options),
                        _ => throw new JsonException()
                    };
                }
            }

            // Control reaches this line only when the input ends before the object's closing
            // brace.
            throw new JsonException();
        }

        /// <summary>
        /// Collects array elements under consecutive indexes starting at 0, so [true, "a"] becomes
        /// {0: true, 1: "a"}. The caller stores this dictionary as the value in place of a list,
        /// and a nested array recurses here and returns on its own EndArray.
        /// </summary>
        private static object ReadArray(ref Utf8JsonReader reader, JsonSerializerOptions options)
        {
            var dict = new Dictionary<int, object>();
            var i = 0;

            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndArray)
                {
                    return dict;
                }

                dict[i++] = reader.TokenType switch
                {
                    JsonTokenType.Null => null,
                    JsonTokenType.False => false,
                    JsonTokenType.True => true,
                    JsonTokenType.String => reader.GetString(),
                    JsonTokenType.Number => reader.GetDecimal(),
                    JsonTokenType.StartObject => System.Text.Json.JsonSerializer.Deserialize<ExpandoObject>(ref reader, options),
                    JsonTokenType.StartArray => ReadArray(ref reader, options),
                    _ => throw new JsonException()
                };
            }

            // Input that ends before the closing bracket lands here.
            throw new JsonException();
        }

        public override void Write(Utf8JsonWriter writer, ExpandoObject value, JsonSerializerOptions options)
        {
            ExpandoObject expando = value;
            writer.WriteStartObject();

            foreach (var item in expando)
            {
                var itemName = item.Key;
                var itemValue = item.Value;

                writer.WritePropertyName(itemName);

                // Every property value goes through WriteArrayItem, not only arrays, so an
                // index-keyed dictionary held in any property is written as a JSON array.
                WriteArrayItem(writer, itemValue, options);
            }

            writer.WriteEndObject();
        }

        private static void WriteArrayItem(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        {
            if (value is IDictionary<int, object> list)
            {
                writer.WriteStartArray();

                // The array length is the largest key plus one, and missing indexes are written as
                // null: keys {0, 2} give count 3 and the output [a, null, c]. If every key is
                // negative, count is zero or less and an empty array is written.
                var count = list.Count == 0 ? 0 : list.Keys.Max() + 1;
                for (var i = 0; i < count; i++)
                {
                    if (list.TryGetValue(i, out var itemInList))
                    {
                        // Nested index-keyed dictionaries are written as arrays; other items pass
                        // their runtime type, and a null item falls back to object and writes null.
                        WriteArrayItem(writer, itemInList, options);
                    }
                    else
                    {
                        writer.WriteNullValue();
                    }
                }
                writer.WriteEndArray();
            }
            else
            {
                // Non-array values go to the serializer with their runtime type, so a nested
                // ExpandoObject reaches Write again whenever the options register this converter.
                System.Text.Json.JsonSerializer.Serialize(writer, value, value?.GetType() ?? typeof(object), options);
            }
        }
    }
}
