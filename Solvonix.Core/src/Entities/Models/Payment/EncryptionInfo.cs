/*
 * String-only description of an encrypted value, giving its encryption type, key identifier,
 * algorithm, initialization vector and the encrypted payload, under fixed JSON key names.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Payment
{
    public class EncryptionInfo
    {
        [JsonProperty("EncryptionType")]
        public string EncryptionType { get; set; }

        [JsonProperty("EncryptionKeyId")]
        public string EncryptionKeyId { get; set; }

        [JsonProperty("EncryptionAlgorithm")]
        public string EncryptionAlgorithm { get; set; }

        [JsonProperty("EncryptionInitializationVector")]
        public string EncryptionInitializationVector { get; set; }

        [JsonProperty("EncryptedValue")]
        public string EncryptedValue { get; set; }
    }
}
