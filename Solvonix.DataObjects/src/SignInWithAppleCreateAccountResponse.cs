/*
 * Ids returned after account creation: PalsID, UserID and AddressID.
 */
namespace Solvonix.DataObjects
{
    public class SignInWithAppleCreateAccountResponse
    {
        public  string PalsID { get; set; }
        public  string UserID { get; set; }
        public  string AddressID { get; set; }
    }
}
