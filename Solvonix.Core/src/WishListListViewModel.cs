/*
 * Declares a list view model whose only member, a constructor, passes the services to
 * BaseListViewModel.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    #region View Models
    public class WishListListViewModel : BaseListViewModel
    {
        public WishListListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

    }
    #endregion
}
