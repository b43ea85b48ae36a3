/*
 * Mobile session start request; its CompanyNumber hides the base's ignored property, and the
 * constructor fills only this one.
 */
using System;

namespace Solvonix.DataObjects
{
	public class InitializeMobileSessionRequest : BaseWebEPSRequest
	{
		public string CompanyNumber { get; set; }

		public InitializeMobileSessionRequest(DateTime expiration, string companyNumber) : base(expiration)
		{
			CompanyNumber = companyNumber;
		}
	}
}
