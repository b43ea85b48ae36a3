/*
 * Carries an email address, given through the constructor, for the forgot-password flow.
 */
namespace Solvonix.Core
{
    public class ForgotPasswordParameter
    {
        public string EmailAddress { get; set; }

        public ForgotPasswordParameter(string emailAddress)
        {
            EmailAddress = emailAddress;
        }
    }
}
