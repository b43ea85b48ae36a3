/*
 * Holds names, email and ID token from a Google account sign-in.
 */
namespace Solvonix.Core
{
	public class GoogleAccountInfo
	{
		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string DisplayName { get; set; }

		public string Email { get; set; }

		public string IdToken { get; set; }
	}
}
