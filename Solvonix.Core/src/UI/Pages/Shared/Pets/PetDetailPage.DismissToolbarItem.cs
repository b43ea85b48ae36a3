/*
 * Constructs the pet detail page from its compiled XAML, then appends a
 * DismissMasterModalToolbarItem to its toolbar.
 */
using Solvonix.Core.UI.Entities;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PetDetailPage : BaseAppPage<PetDetailPageViewModel>
    {
        public PetDetailPage()
        {
            InitializeComponent();
            // Added after InitializeComponent, so it comes after any toolbar items the XAML
            // declares.
            ToolbarItems.Add(new DismissMasterModalToolbarItem());
        }
    }
}
