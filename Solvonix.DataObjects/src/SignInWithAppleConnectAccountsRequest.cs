/*
 * Carries the logon id, password and originating page used to connect accounts.
 */
namespace Solvonix.DataObjects
{
    public class SignInWithAppleConnectAccountsRequest
    {
        public string LogonId { get; set; }
        public string LogonPassword { get; set; }
        public string FromPage { get; set; }
    }
}
