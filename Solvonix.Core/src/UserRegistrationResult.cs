/*
 * Reports whether registration completed; the value is set through the constructor.
 */
namespace Solvonix.Core
{
	public class UserRegistrationResult
    {
        public bool DidRegister { get; set; }

        public UserRegistrationResult(
            bool didRegister)
        {
            DidRegister = didRegister;
        }
    }
}
