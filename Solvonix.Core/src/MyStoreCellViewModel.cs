using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Shop row of the user's store; the shop opens the store's detail when it is tapped.
    /// </summary>
    public class MyStoreCellViewModel : BaseCellViewModel
    {
        public MyStoreCellViewModel(Store store)
        {
            Store = store;
        }

        public Store Store { get; }

        public string Title => Store?.Title;
    }
}
