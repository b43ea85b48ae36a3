/*
 * Reads the current tab from the presenter's main view model.
 */
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class TabService : ITabService
    {
        public Tab GetCurrentTab()
        {
            return Presenter.Current.Main.ViewModel.GetCurrentTab();
        }
    }
}
