/*
 * Inputs for prescription authorization: contact name, email, phone, order number and whether the
 * user is logged in.
 */
namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class RxAuthorizationParameter
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string OrderNumber { get; set; }
        public bool IsUserLoggedIn { get; set; }
    }
}
