/*
 * Request to exchange an encrypted account number for payment tokens; entry mode is sent by name
 * and the expiry through MonthYearDateTimeConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Solvonix.DataObjects
{
	public class GetTokensForAccountNumberRequest : BaseWebEPSRequest
	{
		public GetTokensForAccountNumberRequest(DateTime expiration) : base(expiration)
		{

		}

		public EncryptionInfo AccountNumber { get; set; }

		/// <summary>
		/// JsonIgnore means the tender type is never serialized, so the converter here has no
		/// effect on output.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		[JsonIgnore]
		public TenderType TenderType { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		public EntryMode EntryMode { get; set; }

		[JsonConverter(typeof(MonthYearDateTimeConverter))]
		public DateTime ExpirationDate { get; set; }
	}
}
