/*
 * Registers an app instance by sending its public key and key format, with a nullable key lifetime
 * in days and an instance id.
 */
using System;

namespace Solvonix.DataObjects
{
	public class RegisterMobileApplicationRequest : BaseWebEPSRequest
	{
		public RegisterMobileApplicationRequest(DateTime expiration) : base(expiration)
		{

		}
		public string ClientPublicKeyFormat { get; set; }
		public string ClientPublicKey { get; set; }
		public int? KeyDurationInDays { get; set; }
		public string InstanceId { get; set; }
	}
}
