/*
 * Code-behind for a XAML page typed to FreshPetSelectionPageViewModel, with its markup compiled at
 * build time.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Quiz
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetSelectionPage : BaseAppPage<Entities.PageModels.MainTabs.Shop.FreshPet.Quiz.FreshPetSelectionPageViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the XAML elements, so it must run before any named element is
        /// used.
        /// </summary>
        public FreshPetSelectionPage() => InitializeComponent();
    }
}
