/*
 * Analytics event name and payload, under lower-case JSON keys.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class OrderSummaryMixpanelProperties
    {
        [JsonProperty("eventName")]
        public string EventName { get; set; }

        [JsonProperty("eventData")]
        public MixpanelEventData EventData { get; set; }
    }
}
