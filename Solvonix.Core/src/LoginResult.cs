/*
 * Holds whether login succeeded, and only the constructor can set it.
 */
namespace Solvonix.Core
{
	public class LoginResult
	{
        public bool IsLoggedIn { get; private set; }

        public LoginResult(bool isLoggedIn)
        {
            IsLoggedIn = isLoggedIn;
        }
    }
}
