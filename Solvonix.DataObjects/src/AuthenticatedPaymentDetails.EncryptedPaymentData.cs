/*
 * Pairs an authenticated payment kind with the list of encrypted payloads that carry its data.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
	public class AuthenticatedPaymentDetails
	{
		public AuthenticatedPaymentType AuthenticatedPaymentType { get; set; }

		public System.Collections.Generic.List<EncryptionInfo> AuthenticatedPaymentData { get; set; }
	}
}
