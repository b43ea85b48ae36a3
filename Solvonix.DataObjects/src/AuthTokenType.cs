/*
 * Lists sign-in credential kinds; the User and Oauth2 names alias the first three values.
 */
namespace Solvonix.DataObjects
{
	public enum AuthTokenType
	{
		Password,
		Google,
		Apple,
		User = Password,
		GoogleOauth2 = Google,
		AppleOauth2 = Apple
	}
}
