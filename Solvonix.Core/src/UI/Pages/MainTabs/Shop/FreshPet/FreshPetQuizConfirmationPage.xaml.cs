/*
 * Code-behind for an XAML-compiled page whose base class takes
 * FreshPetQuizConfirmationPageViewModel as its type argument, adding no logic beyond loading its
 * markup.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizConfirmationPage : BaseAppPage<FreshPetQuizConfirmationPageViewModel>
    {
        public FreshPetQuizConfirmationPage()
        {
            // Builds the controls declared in the matching XAML; without this call the page shows
            // none of them.
            InitializeComponent();
        }
    }
}
