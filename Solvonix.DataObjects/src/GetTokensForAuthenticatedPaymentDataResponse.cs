/*
 * Tokens returned for authenticated wallet data, with card type and last four digits;
 * ExpirationDate is a plain string here, unlike the DateTime used in the requests.
 */
using Solvonix.DataObjects.DTO.Solvonix;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
	public class GetTokensForAuthenticatedPaymentDataResponse
	{
		public string ExpirationDate { get; set; }
		public CardType CardType { get; set; }
		public List<PaymentToken> Tokens { get; set; }
		public string AccountNumberLastFour { get; set; }

		public bool IsApproved { get; set; }

		public string ResponseCode { get; set; }
		public string ResponseMessage { get; set; }
	}
}
