/*
 * Reads and writes IPAddress values as their text form, parsed with IPAddress.Parse and written
 * with ToString.
 */
using System;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace FENVAVEL.Serialization
{
    public class JsonIpAddressConverter : JsonConverter<IPAddress>
    {
        public override IPAddress Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Malformed address text makes IPAddress.Parse throw FormatException.
            return IPAddress.Parse(reader.GetString());
        }

        public override void Write(Utf8JsonWriter writer, IPAddress value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString());
        }
    }
}
