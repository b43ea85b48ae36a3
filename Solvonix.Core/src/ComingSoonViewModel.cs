/*
 * Placeholder screen view model that only sets its title to the localised coming-soon text.
 */
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class ComingSoonViewModel : BaseViewModel
    {
        public ComingSoonViewModel(IAggregatedServices aggregatedServices) 
            : base(aggregatedServices)
        {
            ViewTitle = strings.coming_soon;
        }
    }
}
