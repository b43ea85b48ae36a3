/*
 * Builds the pet list page in code, binding each view by property name to the view model, and
 * assigns a view model once the page has a parent and no binding context.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Resources;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    [XamlFilePath("UI/Pages/Shared/Pets/PetListPage.xaml")]
    public partial class PetListPage : BaseAppPage<PetListPageViewModel>
    {
        private BaseAppPage<PetListPageViewModel> PetListContentPage;

        public PetListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The bottom add button binds IsEmptyViewVisible inverted, so only one of the two add-pet
        /// buttons shows at a time.
        /// </summary>
        private void InitializeComponent()
        {
            PetListContentPage = this;

            var emptyView = new StackLayout();
            emptyView.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsEmptyViewVisible));

            var emptyViewAddPetButton = new Button();
            emptyViewAddPetButton.SetBinding(Button.CommandProperty, nameof(PetListPageViewModel.NavigateToAddPetAsyncCommand));
            emptyView.Children.Add(emptyViewAddPetButton);

            var activePetsView = new StackLayout();
            activePetsView.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsActivePetsVisible));
            activePetsView.SetBinding(BindableLayout.ItemsSourceProperty, nameof(PetListPageViewModel.ActivePetList));

            var deceasedHeaderView = new StackLayout();
            deceasedHeaderView.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsDeceasedPetsVisible));

            var deceasedDescriptionLabel = new Label();
            deceasedDescriptionLabel.SetBinding(Label.TextProperty, nameof(PetListPageViewModel.DeceasedDescriptionText));
            deceasedDescriptionLabel.SetBinding(AutomationProperties.NameProperty, nameof(PetListPageViewModel.DeceasedDescriptionText));
            deceasedHeaderView.Children.Add(deceasedDescriptionLabel);

            var deceasedPetsView = new StackLayout();
            deceasedPetsView.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsDeceasedPetsVisible));
            deceasedPetsView.SetBinding(BindableLayout.ItemsSourceProperty, nameof(PetListPageViewModel.DeceasedPetList));

            var addPetButton = new Button();
            addPetButton.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsEmptyViewVisible), converter: new Xamarin.CommunityToolkit.Converters.InvertedBoolConverter());
            addPetButton.SetBinding(Button.CommandProperty, nameof(PetListPageViewModel.NavigateToAddPetAsyncCommand));

            var refreshView = new RefreshView
            {
                Content = new ScrollView
                {
                    Content = new StackLayout
                    {
                        Children =
                        {
                            emptyView,
                            activePetsView,
                            deceasedHeaderView,
                            deceasedPetsView,
                            addPetButton
                        }
                    }
                }
            };
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(PetListPageViewModel.RefreshCommand));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(PetListPageViewModel.IsRefreshing));

            Content = refreshView;
        }

        protected override async Task OnParentSet()
        {
            await base.OnParentSet();

            //If for some reason, the XAML binding Shell parent doesn't map accordingly
            //Load the data manually.
            if (BindingContext == null)
            {
                var pageModel = ((PetListPage)ContentPage).GetOrCreatePageModel<PetListPageViewModel>();
                // Rechecked so that a context assigned during the page model call is not
                // overwritten.
                if (BindingContext is null) BindingContext = pageModel;
            }
        }
    }
}
