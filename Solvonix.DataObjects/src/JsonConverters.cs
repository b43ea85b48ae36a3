using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Text.RegularExpressions;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Reads and writes dates as two-digit month followed by four-digit year, so March 2025 becomes
    /// "032025"; the day and time are not kept.
    /// </summary>
    public class MonthYearDateTimeConverter : IsoDateTimeConverter
    {
        public MonthYearDateTimeConverter()
        {
            DateTimeFormat = "MMyyyy";
        }
    }

    /// <summary>
    /// Writes dates with millisecond precision and the time zone designator, for example
    /// "2025-03-07T14:05:09.123-05:00" for a local time.
    /// </summary>
    public class FENVIVIARequestDateTimeConverter : IsoDateTimeConverter
    {
        public FENVIVIARequestDateTimeConverter()
        {
            DateTimeFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffK";
        }
    }

    /// <summary>
    /// Applies only to string members, and strips formatting on write while leaving read values
    /// untouched.
    /// </summary>
    public class JsonPhoneNumberConverter : JsonConverter
    {
        /// <summary>
        /// There were numerous places in the code that formatted the phone number (non-numeric characters) in
        /// the model (DataObject).  This resulted in inconsistency of the data when get/post to the PAPI/Api.
        /// This Json converter removes all non-numeric characters when serializing/writing to json.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Keeps digits only, so "(555) 123-4567" is written as "5551234567".
            writer.WriteValue(Regex.Replace(value as string, "[^0-9]", ""));
        }

        public override object ReadJson(JsonReader reader,
                                Type objectType, object existingValue,
                                JsonSerializer serializer)
        {

            // Reading does no cleanup; any punctuation in the incoming JSON stays in the value.
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }
    }
}
