/*
 * Lists the child categories of the category passed in on navigation and lets the user drill down.
 * Init sets the title and builds one cell per child. Selecting a cell opens another instance of
 * this view model if that category has children, and otherwise opens a product list filtered by
 * that category.
 */
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ShopCategoryListViewModel : BaseListViewModel<Category>
    {
        private IMvxCommand _cancelCommand;
        /// <summary>
        /// The command is created on first access and reused after that.
        /// </summary>
        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));

        private string _viewTitle;
        /// <summary>
        /// Backed by a plain field, so setting it raises no property-change notification.
        /// </summary>
        public override string ViewTitle
        {
            get => _viewTitle;
            set => _viewTitle = value;
        }

        public ShopCategoryListViewModel(IAggregatedServices services) : base(services)
        {

        }

        private Task DoCancel() => Close();

        protected override Task Init(Category parameter)
        {
            RefreshView(parameter);
            return Task.FromResult(0);
        }

        private void RefreshView(Category parameter)
        {
            // A null title becomes an empty title.
            ViewTitle = (parameter.Title ?? string.Empty).ToTitleCase();

            ListItems = new MvxObservableCollection<BaseCellViewModel>(parameter.ChildCategories.Select(c => new ShopCategoryCellViewModel(c)));

            // Only the first cell shows its separator.
            foreach (ShopCategoryCellViewModel vm in ListItems)
            {
                vm.SeperatorVisible = vm == ListItems.First();
            }

        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Every cell is built in RefreshView as a ShopCategoryCellViewModel, so this cast
            // holds for items from this list.
            var category = (item as ShopCategoryCellViewModel).Category;

            if (category.HasChildren)
            {
                return NavigationService.Navigate<ShopCategoryListViewModel, Category>(category);
            }
            else
            {
                return NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.Category) { Category = category });
            }
        }

        public override bool HandleSelection => true;
    }
}
