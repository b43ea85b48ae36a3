/*
 * Result of a token lookup by account number: card type, tokens, approval flag, and the service
 * and host response codes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
	public class GetTokensForAccountNumberResponse
	{
		public CardType CardType { get; set; }
		public List<PaymentToken> Tokens { get; set; }

		public bool IsApproved { get; set; }
		public string ResponseCode { get; set; }
		public string ResponseMessage { get; set; }
		public int HostType { get; set; }
		public string HostResponseCode { get; set; }
	}
}
