/*
 * Server side of a session key setup: key id, server public key with its format, and a nullable
 * expiry.
 */
using System;

namespace Solvonix.DataObjects
{
	public class InitializeSessionKeyResponse
	{
		public string KeyId { get; set; }

		public string ServerPublicKeyFormat { get; set; }

		public string ServerPublicKey { get; set; }

		public DateTime? KeyExpirationUTC { get; set; }
	}
}
