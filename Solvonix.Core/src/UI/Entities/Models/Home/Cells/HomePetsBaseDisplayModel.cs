/*
 * Common abstract base for home-list cell models, giving each of them ObservableObject change
 * notification.
 */
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public abstract class HomePetsBaseDisplayModel : ObservableObject
    {
        protected HomePetsBaseDisplayModel()
        {
        }
    }
}
