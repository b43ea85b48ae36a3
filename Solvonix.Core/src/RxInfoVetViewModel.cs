/*
 * Holds an empty view model class with only a parameterless constructor.
 */
namespace Solvonix.Core
{
    public class RxInfoVetViewModel
    {
        public RxInfoVetViewModel()
        {
        }
    }
}
