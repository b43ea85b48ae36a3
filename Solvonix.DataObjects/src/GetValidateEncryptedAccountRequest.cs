/*
 * Request to validate an encrypted account number, optionally along with its security code and
 * billing address; each field has an explicit JSON name, and the expiry goes through the
 * month-year converter.
 */
using Newtonsoft.Json;
using System;

namespace Solvonix.DataObjects
{
	public class GetValidateEncryptedAccountRequest : BaseWebEPSRequest
	{
		public GetValidateEncryptedAccountRequest(DateTime requestExpirationUTC) : base(requestExpirationUTC)
		{

		}

		[JsonProperty("AccountNumber")]
		public EncryptionInfo AccountNumber { get; set; }

		[JsonProperty("AccountSecurityCode")]
		public EncryptionInfo AccountSecurityCode { get; set; }

		[JsonProperty("Track")]
		public string Track { get; set; }

		[JsonProperty("ValidateAccountSecurityCode")]
		public bool ValidateAccountSecurityCode { get; set; }

		[JsonProperty("ValidateAccountAddress")]
		public bool ValidateAccountAddress { get; set; }

		[JsonProperty("CustomerAccount")]
		public CustomerAccount CustomerAccount { get; set; }

		/// <summary>
		/// TenderType is a free string here, not the TenderType enum used by the other requests.
		/// </summary>
		[JsonProperty("TenderType")]
		public string TenderType { get; set; }

		/// <summary>
		/// No StringEnumConverter is attached, so unless the serializer settings add one, EntryMode
		/// is written as its number.
		/// </summary>
		[JsonProperty("EntryMode")]
		public EntryMode EntryMode { get; set; }

		[JsonProperty("AccountNumberPrefix")]
		public string AccountNumberPrefix { get; set; }

		[JsonProperty("AccountNumberLength")]
		public int AccountNumberLength { get; set; }

		[JsonProperty("ExpirationDate")]
		[JsonConverter(typeof(MonthYearDateTimeConverter))]
		public DateTime ExpirationDate { get; set; }
	}
}
