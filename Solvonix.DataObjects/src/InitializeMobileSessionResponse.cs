/*
 * Reply to a mobile session start: a validity flag, the key and receipt template expiry times, and
 * processing settings for gift cards and credit.
 */
using System;

namespace Solvonix.DataObjects
{
	public class InitializeMobileSessionResponse
	{
		public bool IsValid { get; set; }
		public DateTime KeyExpirationUTC { get; set; }
		public DateTime ReceiptTemplateExpired { get; set; }

		public ProcessingConfiguration ProcessingConfiguration { get; set; }
	}

	public class ProcessingConfiguration
	{
		public ProcessingConfigurationGiftCard GiftCard { get; set; }
		public ProcessingConfigurationCredit Credit { get; set; }
	}

	public class ProcessingConfigurationGiftCard
	{
		/// <summary>
		/// Typed as object, so the merchant number and terminal id are accepted in whatever JSON
		/// form arrives.
		/// </summary>
		public object MerchantNumber { get; set; }
		public object TerminalId { get; set; }
		public System.Collections.Generic.List<string> SupportedTransactions { get; set; }
	}
    /// <summary>
    /// Same shape as the gift card settings, but kept as a separate type.
    /// </summary>
    public class ProcessingConfigurationCredit
    {
        public object MerchantNumber { get; set; }
        public object TerminalId { get; set; }
        public System.Collections.Generic.List<string> SupportedTransactions { get; set; }
    }
}
