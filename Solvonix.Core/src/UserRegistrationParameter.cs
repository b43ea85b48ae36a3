/*
 * Configures registration with the request to submit, a set of boolean flags choosing what to show
 * or pop to afterwards, a referer, and an optional login-flow start. Nothing here checks the flags
 * against each other.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class UserRegistrationParameter
    {
        public UserRegistrationRequest UserRequest { get; set; }
        public bool ShouldShowMainViewModel { get; set; } // false if popping back to login
        public bool IsModalRoot { get; set; } // true when modally displaying
        public bool ShouldShowAddPet { get; set; }
        public bool ShouldPushCheckoutViewModel { get; set; }
        public bool ShouldPopToRx { get; set; }
        public bool NavigatesBackToLogin { get; set; }
        public bool ShouldPopToGrooming { get; set; }
        public bool ShouldReturnToCompleteCare { get; set; }
        public bool ShouldPopToFoodCoach { get; set; }
        public bool ShouldPopToMembership { get; set; }
        public string Referer { get; set; }
        public bool ShouldPopToStoreDetails { get; set; }
        /// <summary>
        /// Only the constructor sets this, and it is 0 when that argument is omitted.
        /// </summary>
        public int ClosestGroomingStoreId { get; private set; }
        public bool ShouldRaiseResultEvent { get; set; }
        public LoginSource? StartOfLoginFlow{ get; set; }

        /// <summary>
        /// The optional argument lets callers without a grooming store build the parameter with no
        /// arguments.
        /// </summary>
        public UserRegistrationParameter(
            int closestGroomingStoreId = 0)
        {
            ClosestGroomingStoreId = closestGroomingStoreId;
        }
    }
}
