/*
 * Custom Json.NET converter that writes string properties verbatim into the output and is used
 * only for serialization.
 */
using Newtonsoft.Json;
using System;

namespace Solvonix.Core.Entities.Models.Payment
{
    public class RawJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The text is written without quoting or escaping, so it must already be valid JSON: a
            // value of {"a":1} becomes a nested object, while plain text like abc produces
            // malformed output.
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
        /// With CanRead false, Json.NET never calls ReadJson and deserializes the property its
        /// default way instead.
        /// </summary>
        public override bool CanRead => false;
    }
}
