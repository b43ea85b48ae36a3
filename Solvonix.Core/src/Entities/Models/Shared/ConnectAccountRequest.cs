/*
 * Carries a logon ID, a password and a page name, serialized under camel-case JSON keys.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shared
{
	public class ConnectAccountRequest
	{
		[JsonProperty ( "logonId" )]
		public string? LogonId { get; set; }

		[JsonProperty ( "logonPassword" )]
		public string? LogonPassword { get; set; }

		[JsonProperty ( "fromPage" )]
		public string? FromPage { get; set; }
	}
}
