using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// One product (ProductDetailSetup.Id): its images (opening the asset viewer), information,
    /// rating, shipping text and quantity, and adding it to the cart.
    /// </summary>
    public class ProductDetailViewModel : BaseListViewModel<ProductDetailSetup>
    {
        Product _product;
        ProductQuantityCellViewModel _quantityCell;
        IMvxCommand _addToCartCommand;

        public ProductDetailViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = Resources.Localization.strings.product_detail;
        }

        public Product Product
        {
            get => _product;
            private set => SetProperty(ref _product, value);
        }

        public IMvxCommand AddToCartCommand => _addToCartCommand ?? (_addToCartCommand = new MvxAsyncCommand(DoAddToCartAsync));

        protected override Task Init(ProductDetailSetup parameter) => LoadProductAsync();

        protected override Task ReloadDataAsync() => LoadProductAsync();

        Task LoadProductAsync()
        {
            if (string.IsNullOrEmpty(Parameter?.Id))
            {
                return Task.CompletedTask;
            }

            return GetFromApi(async () =>
            {
                var product = await ProductService.GetProductByIdAsync(Parameter.Id, GetType().Name);
                Product = product;
                var items = new List<BaseCellViewModel>();
                if (product.Assets?.Count > 0)
                {
                    // A tapped image opens the asset viewer on that image.
                    items.Add(new ImageSliderCellViewModel(product.Assets, asset => NavigationService.Navigate<AssetViewerParameter>(
                        typeof(AssetViewerViewModel), new AssetViewerParameter(product.Assets, asset))));
                }
                items.Add(new ProductInfoCellViewModel(product, null));
                if (product.StarRecommendedRating != null)
                {
                    items.Add(new ProductRatingCellViewModel(product.StarRecommendedRating, Parameter));
                }
                if (!string.IsNullOrEmpty(product.ShippingText?.Text))
                {
                    items.Add(new ProductShippingCellViewModel(product.ShippingText.Text));
                }
                _quantityCell = new ProductQuantityCellViewModel(1);
                items.Add(_quantityCell);
                items.Add(new ProductAddToCartCellViewModel(AddToCartCommand));
                ListItems = new MvxObservableCollection<BaseCellViewModel>(items);
                // Feeds the shop tab's recently viewed slider.
                await ProductService.UpdateRecentlyViewedAsync(new ViewedProductListing
                {
                    Id = product.Id, ProductFamilyId = product.Id, Name = product.Name, BrandName = product.BrandName,
                    ImageUrl = product.Assets?.FirstOrDefault()?.ImageUrl, PriceSummary = product.PriceSummary,
                    StarRecommendedRating = product.StarRecommendedRating, StockStatus = product.StockStatus
                });
            }, LoadProductAsync);
        }

        async Task DoAddToCartAsync()
        {
            if (Product == null)
            {
                return;
            }

            // A prescription product goes in with the pet and vet confirmed on the prescription review; leaving the
            // review adds nothing.
            var rx = Product.IsRx ? await NavigationService.Navigate<RxInfoMainViewModel, RxInfoParameter, RxInfoParameter>(new RxInfoParameter { Product = Product, ParameterType = RxInfoParameterType.Pdp }) : null;
            if (Product.IsRx && rx == null)
            {
                return;
            }

            await GetFromApi(async () =>
            {
                var cart = await CartService.AddItemToCartAsync(new InCartProduct
                {
                    Id = Product.Id,
                    Sku = Product.ProductSKU,
                    Name = Product.Name,
                    BrandName = Product.BrandName,
                    Quantity = _quantityCell?.Value ?? 1,
                    RxInfo = rx == null ? null : new RxInfo { Pet = rx.Pet, Clinic = rx.Clinic, Veterinarian = rx.Veterinarian },
                    AppInternalPetId = rx?.Pet?.Id
                });
                Messenger.Publish(new CartChangedMessage(this, cart));
            });
        }
    }
}
