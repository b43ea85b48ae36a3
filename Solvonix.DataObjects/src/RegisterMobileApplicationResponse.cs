/*
 * The server's public key and its format, plus the key's expiry time.
 */
using System;

namespace Solvonix.DataObjects
{
	public class RegisterMobileApplicationResponse
	{
		public string ServerPublicKeyFormat { get; set; }

		public string ServerPublicKey { get; set; }

		public DateTime KeyExpirationUTC { get; set; }
	}
}
