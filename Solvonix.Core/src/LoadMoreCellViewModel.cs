/*
 * Adds to the base cell an IsLoading flag that raises change notification when it is set.
 */
namespace Solvonix.Core
{
    public class LoadMoreCellViewModel : BaseCellViewModel
    {
        private bool _isLoading;

        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetProperty(ref _isLoading, value); }
        }
    }
}
