/*
 * Request for payment tokens for authenticated wallet data, sent under the
 * AuthenticatedPaymentDetails key along with the base expiration.
 */
using Newtonsoft.Json;
using System;

namespace Solvonix.DataObjects
{
	public class GetTokensForAuthenticatedPaymentDataRequest : BaseWebEPSRequest
	{
		public GetTokensForAuthenticatedPaymentDataRequest(DateTime expiration) : base(expiration)
		{
		}

		[JsonProperty("AuthenticatedPaymentDetails")]
		public AuthenticatedPaymentDetails AuthenticatedPaymentDetails { get; set; }
	}
}
