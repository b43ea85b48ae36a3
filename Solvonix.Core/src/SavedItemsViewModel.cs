/*
 * Lists the products saved for later, showing each one as a ForLaterItemCellViewModel wired to
 * move-to-cart and remove actions. RefreshViewAsync is the only place that builds ListItems, using
 * either products handed in (the navigation parameter or a cart returned by the service) or a
 * fresh fetch. After a move or a removal, the view model publishes the updated cart, closes the
 * screen once the list is empty, and announces the result to screen readers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace Solvonix.Core
{
    public class SavedItemsViewModel : BaseListViewModel<System.Collections.Generic.List<InCartProduct>>
    {
        bool _signInVisible;

        public SavedItemsViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            ViewTitle = strings.saved_for_later.ToTitleCase();
        }

        public bool SignInVisible
        {
            get => _signInVisible;
            set => SetProperty(ref _signInVisible, value);
        }

        public override bool HandleNavigation => false;

        public override bool HandleSelection => true;

        /// <summary>
        /// When products is null, the saved list is fetched. The retry lambda passes the same
        /// products back in, so a retry repeats the same source.
        /// </summary>
        private Task RefreshViewAsync(IEnumerable<InCartProduct> products = null, bool hideIndicatorOnFinish = true)
        {
            SignInVisible = !AccountService.IsUserLoggedIn;
            return GetFromApi(async () =>
            {
                var items = products ?? await CartService.GetSavedProductsAsync();
                ListItems = items.Select(s => new ForLaterItemCellViewModel(s, MoveToCartAsync,
                    RemoveFromSavedItemsAsync)).ToMvxObservableCollection<BaseCellViewModel>();
            }, () => RefreshViewAsync(products), true, "", true, hideIndicatorOnFinish);
        }

        protected override async Task ReloadDataAsync()
        {
            await base.ReloadDataAsync();
            
            await RefreshViewAsync();
        }
        
        /// <summary>
        /// This method is async void, so callers cannot await it. The 850 ms delay places the
        /// announcement after the refresh that comes before each call.
        /// </summary>
        private async void AnnounanceAccessibilityText(string accessibilityText)
        {
            await Task.Delay(850);
            PlatformService.AccessibilityAnnouncement(accessibilityText);
        } 

        private async Task MoveToCartAsync(InCartProduct product)
        {
            await GetFromApi(async () =>
            {
                // The returned cart carries the updated saved products, which are passed to
                // RefreshViewAsync so the list is rebuilt without a second request.
                var cart = await CartService.MoveSavedProductToCart(product.OrderItemId, false);

                Vibration.Vibrate(TimeSpan.FromMilliseconds(100));

                // Passing false keeps the busy indicator up after this inner refresh, while the
                // outer GetFromApi call is still running.
                await RefreshViewAsync(cart.SavedProducts, false);

                Messenger.Publish(new CartChangedMessage(this, cart));

                // Once the last item is moved, the screen closes, and the announcement below is
                // still queued afterwards.
                if (ListItems == null || ListItems.Count() == 0)
                {
                    await Close();
                }

                AnnounanceAccessibilityText("Item moved to cart");

            }, () => MoveToCartAsync(product), true, "", false, true);
        }

        private async Task RemoveFromSavedItemsAsync(InCartProduct product)
        {
            // Removal runs only after the user confirms. Cancelling leaves both the list and the
            // cart as they were.
            if (await UserDialogs.ConfirmAsync(strings.Are_you_sure_you_want_to_remove_this_item_, okText: strings.OK, cancelText: strings.Cancel))
            {
                await GetFromApi(async () =>
                {
                    var cart = await CartService.RemoveSavedProductAsync(product.OrderItemId);

                    await RefreshViewAsync(cart.SavedProducts);

                    Messenger.Publish(new CartChangedMessage(this, cart));

                    if (ListItems == null || ListItems.Count() == 0)
                    {
                        await Close();
                    }

                    AnnounanceAccessibilityText("Item Deleted from save for later list items");

                }, () => RemoveFromSavedItemsAsync(product), true, "", false, true);
            }
        }
        
        public override Task Initialize()
        {
            return base.Initialize();
        }
        
        /// <summary>
        /// The navigation parameter seeds the list. When it is null, RefreshViewAsync fetches the
        /// saved products instead.
        /// </summary>
        protected override Task Init(List<InCartProduct> parameter)
        {
            return RefreshViewAsync(parameter);
        }

        public async override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            var cell = item as ForLaterItemCellViewModel;

            // Opens the product's detail page by its SKU, marked as not shown from the cart.
            await NavigationService.Navigate<ProductDetailSetup>(typeof(ProductDetailViewModel),
                                   new ProductDetailSetup()
                                   {
                                       Id = cell.Product.Sku,
                                       ShownFromCart = false
                                   });
        }
    }
}
