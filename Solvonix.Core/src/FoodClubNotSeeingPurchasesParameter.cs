/*
 * Carries the FoodClubReason for the not-seeing-purchases flow, given through the constructor.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class FoodClubNotSeeingPurchasesParameter
    {
		public FoodClubReason Reason { get; set; }

        public FoodClubNotSeeingPurchasesParameter(FoodClubReason reason)
        {
            Reason = reason;
        }
    }
}
