/*
 * Write-only Json.NET converter that embeds a string as raw JSON instead of writing it as a quoted
 * string.
 */
using System;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class RawJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // Example: the string {"a":1} is written as {"a":1}, not as "{\"a\":1}".
            writer.WriteRawValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(string).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Returning false makes Json.NET deserialize the value normally, so ReadJson is never
        /// reached.
        /// </summary>
        public override Boolean CanRead
        {
            get { return false; }
        }
    }
}
