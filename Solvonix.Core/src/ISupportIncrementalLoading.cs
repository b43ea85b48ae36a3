/*
 * Lets a list load further items on demand, with a settable flag that says whether more remain.
 */
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface ISupportIncrementalLoading
    {
        Task LoadMoreItemsAsync();

        bool CanLoadMoreItems { get; set; }
    }
}
