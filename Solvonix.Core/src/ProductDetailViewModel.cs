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
    /// rating, shipping text, its purchasing options (repeat delivery preselected when the setup asks, with a cadence;
    /// pick up at a store chosen in the store inventory locator), quantity and adding it to the cart with the chosen
    /// option; a discontinued or out-of-stock product shows its cell instead; then its detail sections.
    /// </summary>
    public class ProductDetailViewModel : BaseListViewModel<ProductDetailSetup>
    {
        Product _product;
        ProductQuantityCellViewModel _quantityCell;
        PickerCellViewModel _cadenceCell;
        ProductStoreLocatorCellViewModel _storeCell;
        IMvxCommand _addToCartCommand;

        public ProductDetailViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = Resources.Localization.strings.product_detail;
            // Store changes matter only when the product offers pickup. Before loading, or without
            // pickup, they are dropped.
            SubscribeForMessage<BopusStoreChangedMessage>(m => { if (_storeCell != null) _storeCell.Store = m.Parameter; });
        }

        public Product Product
        {
            get => _product;
            private set => SetProperty(ref _product, value);
        }

        public IMvxCommand AddToCartCommand => _addToCartCommand ?? (_addToCartCommand = new MvxAsyncCommand(DoAddToCartAsync));

        public override bool HandleSelection => true;

        /// <summary>A purchasing option's row, when tapped, becomes the one selected.</summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Exactly one purchasing row ends up selected. Taps on other cell types leave the
            // selection as it was.
            if (item is StaticDataSelectionCellViewModel)
                foreach (var cell in ListItems.OfType<StaticDataSelectionCellViewModel>())
                    cell.Selected = cell == item;
            return base.ItemSelectedAsync(item);
        }

        protected override Task Init(ProductDetailSetup parameter) => LoadProductAsync();

        protected override Task ReloadDataAsync() => LoadProductAsync();

        Task LoadProductAsync()
        {
            // Without an id nothing loads, and the current list stays as it is.
            if (string.IsNullOrEmpty(Parameter?.Id))
            {
                return Task.CompletedTask;
            }

            return GetFromApi(async () =>
            {
                var product = await ProductService.GetProductByIdAsync(Parameter.Id, GetType().Name);
                Product = product;
                var items = new List<BaseCellViewModel>();
                // Null assets count as none, so no slider is added.
                if (product.Assets?.Count > 0)
                {
                    // A tapped image opens the asset viewer on that image.
                    items.Add(new ImageSliderCellViewModel(product.Assets, asset => NavigationService.Navigate<AssetViewerParameter>(
                        typeof(AssetViewerViewModel), new AssetViewerParameter(product.Assets, asset))));
                }
                items.Add(new ProductInfoCellViewModel(product, null));
                if (!string.IsNullOrEmpty(product.RxFulfillmentImageUrl))
                {
                    items.Add(new RxFulfillmentCellViewModel(product.RxFulfillmentImageUrl));
                }
                if (product.StarRecommendedRating != null)
                {
                    items.Add(new ProductRatingCellViewModel(product.StarRecommendedRating, Parameter));
                }
                if (!string.IsNullOrEmpty(product.ShippingText?.Text))
                {
                    items.Add(new ProductShippingCellViewModel(product.ShippingText.Text));
                }
                if (product.IsDiscontinued)
                {
                    // Discontinued takes priority over out-of-stock. In both cases no option,
                    // quantity or add-to-cart cells are added.
                    items.Add(new ProductDiscontinuedViewModel("This product has been discontinued.", product.ReplacementSku,
                        sku => NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup { Id = sku })));
                }
                else if (product.StockStatus == StockStatusEnum.OUT_OF_STOCK)
                {
                    items.Add(new ProductOutOfStockCellViewModel(null));
                }
                else
                {
                    var options = product.PurchasingOptions ?? new List<PurchasingOption>();
                    // Repeat delivery is preselected only when the setup asks and the product
                    // offers it. Otherwise the first option is used. With no options nothing is
                    // selected.
                    var selected = options.FirstOrDefault(o => Parameter.IsRepeatDeliveryPreSelected && o.Id == PurchasingOption.RepeatDelivery) ?? options.FirstOrDefault();
                    items.AddRange(options.Select(o => new StaticDataSelectionCellViewModel(o.Text, o.SubText, null, new StaticDataObject { Id = o.Id, Text = o.Text }, o == selected)));
                    var cadences = options.FirstOrDefault(o => o.Id == PurchasingOption.RepeatDelivery)?.RepeatDeliveryOptions;
                    // The cadence picker gets no command, so a choice only sets
                    // SelectedFieldOption. DoAddToCartAsync reads it from there.
                    _cadenceCell = cadences == null ? null : new PickerCellViewModel(cadences, cadences.Title, null, null);
                    // The lambda reads _quantityCell when tapped, not now. The cell is assigned a
                    // few lines below, before any tap can happen.
                    _storeCell = options.Any(o => o.Id == PurchasingOption.BopusDelivery) ? new ProductStoreLocatorCellViewModel(new MvxAsyncCommand(() =>
                        NavigationService.Navigate(typeof(StoreInventoryLocatorViewModel), new StoreInventoryParameter { Sku = product.ProductSKU, Quantity = _quantityCell.Quantity }))) : null;
                    // The cadence and store cells follow the option rows, cadence first. Either is
                    // left out when it is null.
                    items.AddRange(new BaseCellViewModel[] { _cadenceCell, _storeCell }.Where(c => c != null));
                    // Quantity starts at 1 on every load.
                    _quantityCell = new ProductQuantityCellViewModel(1);
                    items.Add(_quantityCell);
                    items.Add(new ProductAddToCartCellViewModel(AddToCartCommand));
                }
                var details = product.ProductDetails;
                // Each section is a (title, text) pair. The description goes first, then each
                // bullet on its own line. Ingredient rows read as "Label: Text", so label Protein
                // with text 26% becomes "Protein: 26%".
                var sections = new[]
                {
                    (Resources.Localization.strings.Description, string.Join("\n", (details?.ProductDescription?.BulletList ?? new List<string>()).Prepend(details?.ProductDescription?.Description))),
                    ("Ingredients", string.Join("\n", (details?.IngredientsAndGuarenteedAnalysis ?? new List<ProductDetailRow>()).Select(r => $"{r.Label}: {r.Text}"))),
                    ("Directions", details?.Directions), ("Additional Details", details?.AdditionalDetails), ("Warranty", details?.Warranty)
                };
                // A null description still adds a leading newline through Join, and Trim removes
                // it. Sections that are empty or only whitespace are dropped.
                items.AddRange(sections.Where(s => !string.IsNullOrWhiteSpace(s.Item2)).Select(s => new ProductAttributeCellViewModel(s.Item1, s.Item2.Trim())));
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
            // Tapping before the product has loaded does nothing.
            if (Product == null)
            {
                return;
            }

            // A prescription product goes in with the pet and vet confirmed on the prescription review; leaving the
            // review adds nothing.
            var rx = Product.IsRx ? await NavigationService.Navigate<RxInfoMainViewModel, RxInfoParameter, RxInfoParameter>(new RxInfoParameter { Product = Product, ParameterType = RxInfoParameterType.Pdp }) : null;
            // rx is null for a product that is not a prescription, so only a prescription product
            // can stop here.
            if (Product.IsRx && rx == null)
            {
                return;
            }

            // The option goes as the cart reads it back: its id, the cadence chosen for a repeat delivery, and the store
            // for a pickup.
            var option = ListItems.OfType<StaticDataSelectionCellViewModel>().FirstOrDefault(c => c.Selected)?.DataObject.Id;
            await GetFromApi(async () =>
            {
                // Quantity falls back to 1 when there is no quantity cell. StoreId is 0 unless
                // pickup is chosen and a store was picked. _storeCell exists whenever a pickup row
                // does.
                var cart = await CartService.AddItemToCartAsync(new InCartProduct
                {
                    Id = Product.Id,
                    Sku = Product.ProductSKU,
                    Name = Product.Name,
                    BrandName = Product.BrandName,
                    Quantity = _quantityCell?.Value ?? 1,
                    PurchasingOptionsFilled = option == null ? null : new ProductOptionFilled
                    {
                        FieldId = option, FieldOptionSelectedId = option == PurchasingOption.RepeatDelivery ? _cadenceCell?.SelectedFieldOption : null
                    },
                    StoreId = option == PurchasingOption.BopusDelivery ? _storeCell.Store?.Id ?? 0 : 0,
                    RxInfo = rx == null ? null : new RxInfo { Pet = rx.Pet, Clinic = rx.Clinic, Veterinarian = rx.Veterinarian },
                    AppInternalPetId = rx?.Pet?.Id
                });
                // Published only after the API returns the updated cart.
                Messenger.Publish(new CartChangedMessage(this, cart));
            });
        }
    }
}
