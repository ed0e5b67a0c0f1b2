/*
 * Serialises EdidData with Newtonsoft.Json as an object with four properties: Id, Usage as the
 * enum name, Name, and RawData as a base64 string. ReadJson walks the tokens of one object and
 * picks out those four properties. It then requires RawData to decode to 128 or 256 bytes, builds
 * an EdidData from those bytes and sets Id, Usage and Name on it. A malformed Id or Usage falls
 * back to -1 or Unspecified with a warning, while missing or bad raw bytes throw JsonException.
 */
using FENVAVEL.Logging;
using Newtonsoft.Json;
using System;

namespace FENVAVEL.Edid
{
    /// <summary>
    /// Custom JSON converter for EdidData that writes the Id, Usage and Name properties
    /// together with the raw EDID bytes only.
    /// </summary>
    public class EdidDataJsonConverter : JsonConverter<EdidData>
    {
        public override EdidData ReadJson(JsonReader reader, Type objectType, EdidData existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Handle null values
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // The reader must be positioned on the object's start token when the converter is
            // called.
            if (reader.TokenType != JsonToken.StartObject)
            {
                throw new JsonException("Expected StartObject token when deserializing EdidData");
            }

            // Read the properties we need
            int id = -1;
            string? name = null;
            EdidUsage usage = EdidUsage.Unspecified;
            byte[]? rawData = null;

            while (reader.Read())
            {
                if (reader.TokenType == JsonToken.EndObject)
                {
                    break;
                }

                if (reader.TokenType == JsonToken.PropertyName)
                {
                    string? propertyName = reader.Value?.ToString();
                    if (!string.IsNullOrEmpty(propertyName))
                    {
                        // Only one Read is made for each value, so each property is expected to
                        // hold a single primitive token.
                        reader.Read(); // Move to the property value

                        switch (propertyName)
                        {
                            case "Id":
                                string? idString = reader.Value?.ToString();
                                // Id is parsed from its text form, so both a numeric and a string
                                // token work; for example, 5 or "5" both give 5. TryParse leaves 0
                                // on failure, hence the reset to -1.
                                if (!int.TryParse(idString, out id))
                                {
                                    TraceQueue.Warn(this, "Failed to parse EdidData ID from JSON value '{0}', defaulting to -1", new object[] { reader.Value });
                                    id = -1;
                                }
                                break;

                            case "Name":
                                name = reader.Value?.ToString();
                                break;

                            case "Usage":
                                string? usageString = reader.Value?.ToString();
                                // Usage is matched against the enum names that WriteJson emits.
                                if (!Enum.TryParse<EdidUsage>(usageString, out usage))
                                {
                                    TraceQueue.Warn(this, "Failed to parse EdidData Usage from JSON value '{0}', defaulting to User", new object[] { reader.Value });
                                    usage = EdidUsage.Unspecified;
                                }
                                break;

                            case "RawData":
                                // A RawData token that is not a string is skipped, which leaves
                                // rawData null and fails the check below.
                                if (reader.TokenType == JsonToken.String)
                                {
                                    string? base64String = reader.Value?.ToString();
                                    if (!string.IsNullOrEmpty(base64String))
                                    {
                                        try
                                        {
                                            rawData = System.Convert.FromBase64String(base64String);
                                        }
                                        catch (FormatException ex)
                                        {
                                            throw new JsonException("Invalid base64 format for EdidData RawData property", ex);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            // Validate that we have raw data
            if (rawData == null || rawData.Length == 0)
            {
                throw new JsonException("EdidData requires valid raw byte data for deserialization");
            }

            // Validate byte array length (must be 128 or 256)
            if (rawData.Length != 128 && rawData.Length != 256)
            {
                // 128 bytes is one EDID block, and 256 is that block plus one extension.
                throw new JsonException($"EdidData raw data must be {128} or {256} bytes, but was {rawData.Length} bytes");
            }

            // Create EdidData instance using the deserialized byte array
            try
            {
                // Id, Usage and Name are assigned after the constructor runs. Any exception from
                // building the object is rethrown as JsonException.
                return new EdidData(rawData)
                {
                    Id = id,
                    Usage = usage,
                    Name = name ?? string.Empty
                };
            }
            catch (Exception ex)
            {
                throw new JsonException("Failed to create EdidData from deserialized raw data", ex);
            }
        }

        public override void WriteJson(JsonWriter writer, EdidData value, JsonSerializer serializer)
        {
            // A null value is written as JSON null, which ReadJson turns back into null.
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            writer.WriteStartObject();

            // Write the Id property
            writer.WritePropertyName("Id");
            writer.WriteValue(value.Id);

            // Write the Usage property
            writer.WritePropertyName("Usage");
            // The enum name is written so that ReadJson can parse it back with Enum.TryParse.
            writer.WriteValue(value.Usage.ToString());

            // Write the Name property
            writer.WritePropertyName("Name");
            if (value.Name != null)
            {
                writer.WriteValue(value.Name);
            }
            else
            {
                writer.WriteNull();
            }

            // Write the RawData property as base64 string (exclude all parsed properties)
            writer.WritePropertyName("RawData");
            // Null or empty raw bytes are written as null, which ReadJson rejects when reading the
            // object back.
            if (value.Raw != null && value.Raw.Length > 0)
            {
                try
                {
                    // Convert byte array to base64 string for JSON serialization
                    string base64String = System.Convert.ToBase64String(value.Raw);
                    writer.WriteValue(base64String);
                }
                catch (Exception ex)
                {
                    throw new JsonException("Failed to serialize EdidData raw bytes to base64", ex);
                }
            }
            else
            {
                writer.WriteNull();
            }

            writer.WriteEndObject();
        }
    }
}
