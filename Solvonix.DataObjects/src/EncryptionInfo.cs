/*
 * Describes one encrypted value together with the key, algorithm and vector details that go with
 * it; every field is a string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Solvonix.DataObjects
{
	public class EncryptionInfo
	{
		/// <summary>
		/// The explicit JsonProperty names equal the property names, which keeps the wire names
		/// fixed even if a naming strategy is applied.
		/// </summary>
		[JsonProperty("EncryptionType")]
		public string EncryptionType { get; set; }

		[JsonProperty("EncryptionSubtype")]
		public string EncryptionSubtype { get; set; }

		[JsonProperty("EncryptionKeyId")]
		public string EncryptionKeyId { get; set; }

		[JsonProperty("EncryptionKeyMaterial")]
		public string EncryptionKeyMaterial { get; set; }

		[JsonProperty("EncryptionAlgorithm")]
		public string EncryptionAlgorithm { get; set; }

		/// <summary>
		/// Held as text, unlike the byte arrays in EncryptSessionResult, so IV bytes must be
		/// encoded into a string to fit here.
		/// </summary>
		[JsonProperty("EncryptionInitializationVector")]
		public string EncryptionInitializationVector { get; set; }

		[JsonProperty("EncryptedValue")]
		public string EncryptedValue { get; set; }

		[JsonProperty("EncryptionKeySerialNumber")]
		public string EncryptionKeySerialNumber { get; set; }
	}
}
