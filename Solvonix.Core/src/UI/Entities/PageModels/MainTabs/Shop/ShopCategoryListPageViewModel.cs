/*
 * A view model backs a page that lists shop categories, with bound properties raising change
 * notifications through SetProperty. Choosing a category through ItemSelectedCommand opens either
 * a deeper category list or a product list filtered by that category. The handler reads
 * NavigationHelper, Navigation and PageTitle, so they must be set before the command runs.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shop;
using Solvonix.Core.Entities.Models.Shop.Search;
using Solvonix.Core.UI.Entities.Helpers;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop
{
    using FilterParameter = Solvonix.Core.Entities.Models.Shop.Search.FilterParameter;
    using FilterParameterType = Solvonix.Core.Entities.Models.Shop.Search.FilterParameterType;
    public class ShopCategoryListPageViewModel : ObservableObject
    {
        private ObservableCollection<ShopCategoryDisplayModel> _categories;
        private ShopCategory _selectedCategory;
        private string _pageTitle;

        public ShopCategoryListPageViewModel()
        {
            // The selected category arrives as the command parameter and is passed to the handler.
            ItemSelectedCommand = new AsyncCommand<ShopCategory>(HandleItemSelectedAsync);
        }

        public string PageTitle
        {
            get => _pageTitle;
            set => SetProperty(ref _pageTitle, value);
        }

        public INavigationHelper NavigationHelper { get; set; }

        public ShopCategory SelectedCategory
        {
            get => _selectedCategory;
            set => SetProperty(ref _selectedCategory, value);
        }

        public IAsyncCommand<ShopCategory> ItemSelectedCommand { get; }

        public ObservableCollection<ShopCategoryDisplayModel> Categories
        {
            get => _categories;
            set => SetProperty(ref _categories, value);
        }

        public INavigation Navigation { get; set; }

        private async Task HandleItemSelectedAsync(ShopCategory category)
        {
            // A null selection ends here without navigating.
            if (category.IsNull())
            {
                return;
            }

            if (category.HasChildren)
            {
                // Categories with children get another list level, built by the helper from the
                // chosen category and the same navigation objects.
                var pageViewModel = ShopCategoryUIHelper.GetShopCategoryListPageViewModel( category, NavigationHelper, Navigation);
                await NavigationHelper.NavigateToReadOnlyPageAsync(Navigation, pageViewModel);
            }
            else
            {
                // The flag is true when either the page title matches the pharmacy text or the
                // category is marked as pharmacy, so a leaf shown under a pharmacy-titled page
                // counts as pharmacy.
                bool isPharmacyProduct = PageTitle.Equals(AppResources.PharmacyText) || category.IsPharmacy;
                // The filter carries the leaf category and the pharmacy flag to the product list
                // page.
                FilterParameter parameter = new FilterParameter(FilterParameterType.Category) { Category = category, IsPharmacy = isPharmacyProduct };
                await NavigationHelper.NavigateAsync<ProductListPageViewModel>(Navigation, parameter);
            }
        }
    }
}
