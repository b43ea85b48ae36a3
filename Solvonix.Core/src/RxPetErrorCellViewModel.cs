/*
 * Cell view model that adds no state or setup to BaseCellViewModel.
 */
namespace Solvonix.Core
{
    public class RxPetErrorCellViewModel : BaseCellViewModel
    {
        public RxPetErrorCellViewModel()
        {
        }
    }
}
