/*
 * Options for a login flow: the user, where the flow started, and what to do afterwards, such as
 * pushing checkout, returning to grooming, or raising a result event.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class LoginParameter
    {
        public User User { get; set; }

        /// <summary>
        /// Nullable, so the parameterless constructor leaves the start source unset.
        /// </summary>
        public LoginSource? StartOfLoginFlow { get; set; }

        public bool ShouldPushCheckout { get; set; }
        
        /// <summary>
        /// The continue-as-guest option is visible unless a caller turns it off.
        /// </summary>
        public bool IsContinueAsGuestVisible { get; set; } = true;

        public PetParameter NewPetProfile { get; set; }
        
        public bool ShouldPopToGrooming { get; set; }

        public int ClosestGroomingStoreId { get; set; }

        public bool ShouldRaiseResultEvent { get; set; }

        public LoginParameter()
        {
        }

        public LoginParameter(LoginSource startOfLoginFlow)
            : this()
        {
            StartOfLoginFlow = startOfLoginFlow;
        }

        /// <summary>
        /// Chains through the single-source constructor, so StartOfLoginFlow is set before User.
        /// </summary>
        public LoginParameter(User user, LoginSource startOfLoginFlow)
            : this(startOfLoginFlow)
        {
            User = user;
        }

        /// <summary>
        /// Sets only the source and the grooming store id; User stays null.
        /// </summary>
        public LoginParameter(LoginSource startOfLoginFlow, int closestGroomingStoreId)
        {
            StartOfLoginFlow = startOfLoginFlow;
            ClosestGroomingStoreId = closestGroomingStoreId;
        }
    }
}
