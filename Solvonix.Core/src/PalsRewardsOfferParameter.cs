/*
 * Holds the user for a rewards offer, fixed at construction in a readonly field.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PalsRewardsOfferParameter
    {
        public readonly User User;

        public PalsRewardsOfferParameter(User user)
        {
            this.User = user;
        }
    }
}
