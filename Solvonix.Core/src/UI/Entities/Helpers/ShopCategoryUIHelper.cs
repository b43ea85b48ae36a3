using System.Collections.ObjectModel;
using System.Linq;
using Solvonix.Core.Entities.Models.Shop;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Helpers
{
    public static class ShopCategoryUIHelper
    {
        /// <summary>
        /// The list page of a category's subcategories, titled with the category's name; each row
        /// reads its name and position, e.g. "Dry Food, 2 out of 5".
        /// </summary>
        public static ShopCategoryListPageViewModel GetShopCategoryListPageViewModel(ShopCategory category, INavigationHelper navigationHelper, INavigation navigation)
        {
            var children = category.ChildCategories ?? Enumerable.Empty<ShopCategory>().ToList();
            return new ShopCategoryListPageViewModel
            {
                PageTitle = category.Name,
                NavigationHelper = navigationHelper,
                Navigation = navigation,
                Categories = new ObservableCollection<ShopCategoryDisplayModel>(children.Select((c, i) => new ShopCategoryDisplayModel
                {
                    Category = c,
                    AccessibilityText = $"{c.Name}, {i + 1} {AppResources.OutOfText} {children.Count}"
                }))
            };
        }
    }
}
