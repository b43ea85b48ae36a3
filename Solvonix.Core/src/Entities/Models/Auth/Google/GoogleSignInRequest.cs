/*
 * Sign-in request whose flags IsFromiOS and MergeCart are passed as strings, not booleans.
 */
using System;

namespace Solvonix.Core.Entities.Models.Auth.Google
{
	public class GoogleSignInRequest
	{
		public String GAuthToken { get; set; }
		public String LogonId { get; set; }
		public String IsFromiOS { get; set; }
		public String MergeCart { get; set; }
	}
}
