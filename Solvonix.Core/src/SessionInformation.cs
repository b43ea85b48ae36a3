/*
 * Holds the client key pair, the server public key with its format, and an expiry, stored under
 * the KEY name.
 */
using System;

namespace Solvonix.Core
{
	public class SessionInformation
	{
		public const string KEY = "Secure_Session_Information";      

		public string ClientPrivateKey { get; set; }
		public string ClientPublicKey { get; set; }
		public string ServerPublicKey { get; set; }
		public string ServerPublicKeyFormat { get; set; }
		public DateTime KeyExpirationUTC { get; set; }

		/// <summary>
		/// A default KeyExpirationUTC of DateTime.MinValue always fails this check, and empty key
		/// strings still pass because only null is rejected.
		/// </summary>
		public bool IsValid() => ClientPrivateKey != null && ClientPublicKey != null && ServerPublicKey != null && ServerPublicKeyFormat != null
			&& KeyExpirationUTC.CompareTo(DateTime.UtcNow) > 0;
	}
}
