/*
 * A header cell that hands its title to ItemsHeaderViewModel and also assigns Title.
 */
namespace Solvonix.Core
{
    public class FoodClubHeaderCellViewModel : ItemsHeaderViewModel
    {
       

        public FoodClubHeaderCellViewModel(string title) : base (title)
        {
            Title = title;
        }
    }
}
