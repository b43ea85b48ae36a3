/*
 * Request to set up a session key by sending the client's public key; the exchange format defaults
 * to the name of the single elliptic-curve Diffie-Hellman value.
 */
using Newtonsoft.Json;
using System;

namespace Solvonix.DataObjects
{
	public class InitializeSessionKeyRequest : BaseWebEPSRequest
	{
	  public string ExchangeFormat { get; set; } = SessionKeyExchangeFormatEnum.EllipticCurveDiffieHellmanSHA256.ToString();
      public InitializeSessionKeyRequest(DateTime expiration) : base(expiration) { }
      public string ClientPublicKeyFormat { get; set; }
	  public string ClientPublicKey { get; set; }
	  public int? KeyDurationInHours { get; set; }
	  public DateTime? RequestExpirationUTC { get; set; }
	}
}
