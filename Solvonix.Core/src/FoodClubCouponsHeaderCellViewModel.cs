/*
 * A header row for the coupon list that adds nothing to BaseCellViewModel.
 */
namespace Solvonix.Core
{
    public class FoodClubCouponsHeaderCellViewModel : BaseCellViewModel
    {
        public FoodClubCouponsHeaderCellViewModel()
        {

        }
    }
}
