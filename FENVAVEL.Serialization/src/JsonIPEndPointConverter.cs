/*
 * Reads and writes IPEndPoint values as JSON strings of the form address:port, with
 * ParseIPEndPoint splitting the text and checking each half.
 */
using System;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace FENVAVEL.Serialization
{
    internal class JsonIPEndPointConverter : JsonConverter<IPEndPoint>
    {
        public override IPEndPoint Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType != JsonTokenType.String)
            {
                throw new JsonException("Token not string");
            }

            return ParseIPEndPoint(reader.GetString());
        }

        public override void Write(Utf8JsonWriter writer, IPEndPoint value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString());
        }

        private static IPEndPoint ParseIPEndPoint(string endpoint)
        {
            // Null, empty or whitespace-only text throws ArgumentNullException before any parsing.
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new ArgumentNullException(nameof(endpoint));
            }

            var values = endpoint.Split(':');

            if (values.Length != 2)
            {
                throw new FormatException("Invalid endpoint format: " + endpoint);
            }

            if (!IPAddress.TryParse(values[0], out IPAddress ip))
            {
                throw new FormatException("Invalid IP address: " + values[0]);
            }

            // int.TryParse accepts any Int32, so a port outside 0 to 65535 gets past this check
            // and is then rejected by the IPEndPoint constructor with ArgumentOutOfRangeException.
            if (!int.TryParse(values[1], out var port))
            {
                throw new FormatException("Invalid port: " + values[1]);
            }

            return new IPEndPoint(ip, port);
        }
    }
}
