/*
 * Holds a payment token; Account and Type use lowercase JSON keys, while TokenType and TokenValue
 * keep their property names.
 */
using Newtonsoft.Json;
using System;

namespace Solvonix.Core.Entities.Models.Shop.Payment
{
    public class PaymentToken
    {
        [JsonProperty("account")]
        public string Account { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        public string TokenType { get; set; }
        public string TokenValue { get; set; }
    }
}
