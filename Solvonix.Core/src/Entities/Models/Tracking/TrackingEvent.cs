/*
 * An analytics event serialized as an event name plus two string-to-string maps, one for event
 * data and one for person attributes, under snake_case JSON keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Tracking
{
    public class TrackingEvent
    {
        [JsonProperty("event_name")] public string Name { get; set; }

        [JsonProperty("event_data")] public Dictionary<string, string> AdditionalParameters { get; set; }

        [JsonProperty("person_attributes")] public Dictionary<string, string> PersonAttributes { get; set; }
    }
}
