/*
 * Adds no members of its own: a list view model whose constructor passes only the aggregated
 * services on to the list base class.
 */
using FFImageLoading.Svg.Forms;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class BaseMvxContentPageXFViewModel : BaseListViewModel
    {
        public BaseMvxContentPageXFViewModel(IAggregatedServices aggregatedServices, IPlatformService platformService) : base(aggregatedServices)
        {
        }
    }
}
