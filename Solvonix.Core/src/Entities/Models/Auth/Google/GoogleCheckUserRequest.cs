/*
 * Check-user request in which every field, including the flags IsGoogleOneTap and IsFromiOS, is a
 * string.
 */
using System;

namespace Solvonix.Core.Entities.Models.Auth.Google
{
	public class GoogleCheckUserRequest
	{
		public String GAuthToken { get; set; }
		public String currentURL { get; set; }
		public String IsGoogleOneTap { get; set; }
		public String IsFromiOS { get; set; }
	}
}
