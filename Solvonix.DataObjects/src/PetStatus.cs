/*
 * Carries a pet's profile completeness and image URL. A converter reads Completeness from any JSON
 * value that Convert.ToInt32 accepts.
 */
using System;
using Newtonsoft.Json;

namespace Solvonix.DataObjects;

public class PetStatus
{
    /// <summary>
    /// The Completeness value that counts as a complete profile.
    /// </summary>
    public const int ProfileComplete = 100;

    [JsonConverter(typeof(CompletenessConverter))]
    public int Completeness { get; set; }

    public string ImageUrl { get; set; }
}

public class CompletenessConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(int);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
        JsonSerializer serializer)
    {
        // A number and a numeric string both read as an int, e.g. "85" gives 85. A null token
        // gives 0.
        return Convert.ToInt32(reader.Value);
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        serializer.Serialize(writer, value);
    }
}
