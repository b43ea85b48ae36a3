using Migration.Core.Attributes;

namespace Solvonix.Core
{
    /// <summary>
    /// Forms twin of StoreDetailViewModel, shown by StoreDetailViewXFView (StoreDetailPage.xaml).
    /// </summary>
    [MvxViewWithXamarinForms]
    public class StoreDetailXFViewModel : StoreDetailViewModel
    {
        public StoreDetailXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }
    }
}
