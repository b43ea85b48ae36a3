/*
 * Holds a PayPal client ID and the policy and merchant agreement URLs, mapped to camel-case JSON
 * keys.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shared
{
	public class PayPalSettings
	{
		[JsonProperty ( "payPalClientId" )]
		public string PayPalClientId { get; set; }

		[JsonProperty ( "payPalPolicyUrl" )]
		public string PayPalPolicyUrl { get; set; }

		[JsonProperty ( "payPalMerchantAgreementUrl" )]
		public string PayPalMerchantAgreementUrl { get; set; }
	}
}
