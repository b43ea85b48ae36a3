/*
 * Exposes a product card's display values as Xamarin.Forms bindable properties and mirrors each
 * incoming value into InitialProductListDisplayModel. A binding or caller sets a value, SetValue
 * stores it, and when it differs from the stored value the framework calls the matching static
 * callback, which casts the bindable back to this view and writes the value onto the model.
 * Getters return the bindable store, except Brand and ProductName, which read and write the
 * model's BrandAndProductName directly. Because every callback dereferences them, the model and
 * its BrandAndProductName must exist before any value is set.
 */
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.UI.Entities.Models.Shop;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListingItemContentView : ContentView
    {
        #region Bindable Properties
        #region For Normal Product Card
        /// <summary>
        /// Registered with a null default and no binding mode, so a binding that names no mode is
        /// one-way. The callback runs only when a new value differs from the stored one, so a null
        /// set while the store is still null never reaches the model.
        /// </summary>
        public static readonly BindableProperty ProductCellAccessibilityTextProperty =
            BindableProperty.Create(nameof(ProductCellAccessibilityText), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: ProductCellAccessibilityTextChanged);
        /// <summary>
        /// Casts the sender back to this view to reach its display model. newValue as string passes
        /// a null through to the model instead of throwing.
        /// </summary>
        private static void ProductCellAccessibilityTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.ProductCellAccessibilityText = newValue as string;
        }

        /// <summary>
        /// The as string in the getter means an unset property reads as null.
        /// </summary>
        public string ProductCellAccessibilityText
        {
            get => GetValue(ProductCellAccessibilityTextProperty) as string;
            set => SetValue(ProductCellAccessibilityTextProperty, value);
        }

        /// <summary>
        /// Of the properties here, only this one is declared TwoWay by default. A binding that
        /// names no mode therefore also pushes values set on the view back to its source, and each
        /// such change still runs the callback into the model.
        /// </summary>
        public static readonly BindableProperty IsBuyRxEnabledProperty =
            BindableProperty.Create(nameof(IsBuyRxEnabled), typeof(bool), typeof(ProductListingItemContentView), defaultBindingMode: BindingMode.TwoWay, propertyChanged: IsBuyRxEnabledChanged);
        /// <summary>
        /// The unboxing cast is applied to values that have passed SetValue's conversion to the
        /// registered bool type. Setting true copies true to the model. Setting false while the
        /// store still holds its default false does not run this, so the model keeps whatever it
        /// held.
        /// </summary>
        private static void IsBuyRxEnabledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsBuyRxEnabled = (bool)newValue;
        }

        public bool IsBuyRxEnabled
        {
            get => (bool)GetValue(IsBuyRxEnabledProperty);
            set => SetValue(IsBuyRxEnabledProperty, value);
        }

        /// <summary>
        /// The image location is kept as plain text. It is not parsed or checked here, and the
        /// model receives the exact string. Setting null after a non-null value clears the model's
        /// ImageUrl.
        /// </summary>
        public static readonly BindableProperty ImageUrlProperty =
            BindableProperty.Create(nameof(ImageUrl), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: ImageUrlPropertyChanged);

        private static void ImageUrlPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.ImageUrl = newValue as string;
        }

        public string ImageUrl
        {
            get => GetValue(ImageUrlProperty) as string;
            set => SetValue(ImageUrlProperty, value);
        }

        /// <summary>
        /// The default passed is null even though the type is bool. For a value type, Xamarin.Forms
        /// substitutes default(bool), which is false, so the getter's (bool) cast reads false
        /// before anything is set.
        /// </summary>
        public static readonly BindableProperty IsPharmacyProperty =
            BindableProperty.Create(nameof(IsPharmacy), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: IsPharmacyChanged);
        /// <summary>
        /// Copies the flag to the model only on an actual change. The first false set on a fresh
        /// view is equal to the default and is not forwarded.
        /// </summary>
        private static void IsPharmacyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsPharmacy = (bool)newValue;
        }
        public bool IsPharmacy
        {
            get => (bool)GetValue(IsPharmacyProperty);
            set => SetValue(IsPharmacyProperty, value);
        }

        /// <summary>
        /// Follows the IsPharmacy pattern: a bool store defaulting to false, with the model updated
        /// only when the stored value flips.
        /// </summary>
        public static readonly BindableProperty IsVetDietProperty =
            BindableProperty.Create(nameof(IsVetDiet), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: IsVetDietChanged);
        private static void IsVetDietChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsVetDiet = (bool)newValue;
        }
        public bool IsVetDiet
        {
            get => (bool)GetValue(IsVetDietProperty);
            set => SetValue(IsVetDietProperty, value);
        }

        /// <summary>
        /// The property is typed string, not bool. Its callback writes the model's MoreOptions, the
        /// same model field that IsMoreButtonVisible and MoreOptions also write, so whichever of
        /// the three changed last decides the model's value.
        /// </summary>
        public static readonly BindableProperty IsMoreOptionsVisibleProperty =
            BindableProperty.Create(nameof(IsMoreOptionsVisible), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: MoreOptionsChanged);
        private static void MoreOptionsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.MoreOptions = newValue as string;
        }
        public string IsMoreOptionsVisible
        {
            get => GetValue(IsMoreOptionsVisibleProperty) as string;
            set => SetValue(IsMoreOptionsVisibleProperty, value);
        }

        /// <summary>
        /// A second string property whose callback targets the model's MoreOptions.
        /// </summary>
        public static readonly BindableProperty IsMoreButtonVisibleProperty =
            BindableProperty.Create(nameof(IsMoreButtonVisible), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: IsMoreButtonVisiblePropertyChanged);

        /// <summary>
        /// A direct (string) cast is used here instead of as. For a string-typed property both give
        /// the same result, including null.
        /// </summary>
        private static void IsMoreButtonVisiblePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.MoreOptions = (string)newValue;
        }

        public string IsMoreButtonVisible
        {
            get => GetValue(IsMoreButtonVisibleProperty) as string;
            set => SetValue(IsMoreButtonVisibleProperty, value);
        }

        /// <summary>
        /// A visibility flag for the stock status line, stored with the same false default as the
        /// other bool properties.
        /// </summary>
        public static readonly BindableProperty IsStockStatusVisibleProperty =
            BindableProperty.Create(nameof(IsStockStatusVisible), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: IsStockStatusVisiblePropertyChanged);

        private static void IsStockStatusVisiblePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsStockStatusVisible = (bool)newValue;
        }

        public bool IsStockStatusVisible
        {
            get => (bool)GetValue(IsStockStatusVisibleProperty);
            set => SetValue(IsStockStatusVisibleProperty, value);
        }

        /// <summary>
        /// The status text arrives already formatted as a string and is forwarded unchanged.
        /// </summary>
        public static readonly BindableProperty StockStatusProperty =
            BindableProperty.Create(nameof(StockStatus), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: StockStatusPropertyChanged);

        /// <summary>
        /// (string) cast, equivalent to as for this string-typed property. A null value sets the
        /// model's StockStatus to null.
        /// </summary>
        private static void StockStatusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.StockStatus = (string)newValue;
        }

        public string StockStatus
        {
            get => GetValue(StockStatusProperty) as string;
            set => SetValue(StockStatusProperty, value);
        }

        /// <summary>
        /// The registered name comes from nameof(BrandAndProductName.Brand), which yields Brand and
        /// matches the Brand property below. No default value is passed, so the store starts at
        /// null.
        /// </summary>
        public static readonly BindableProperty BrandNameProperty =
            BindableProperty.Create(nameof(BrandAndProductName.Brand), typeof(string), typeof(ProductListingItemContentView), propertyChanged: BrandChanged);
        /// <summary>
        /// Writes into the model's nested BrandAndProductName object rather than into a top-level
        /// field, so that object must already exist.
        /// </summary>
        private static void BrandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.BrandAndProductName.Brand = newValue as string;
        }

        /// <summary>
        /// This getter and setter never touch BrandNameProperty. They read and write the model's
        /// BrandAndProductName directly. Setting Brand from code therefore changes the model
        /// without running BrandChanged or raising a change for BrandNameProperty. A binding on
        /// BrandNameProperty goes through SetValue and BrandChanged. Both paths end at the same
        /// model field.
        /// </summary>
        public string Brand
        {
            get => (InitialProductListDisplayModel.BrandAndProductName as BrandAndProductName).Brand;
            set => (InitialProductListDisplayModel.BrandAndProductName as BrandAndProductName).Brand = value;
        }

        /// <summary>
        /// Registered under the name ProductName via nameof(BrandAndProductName.ProductName), with
        /// the same null default as the brand property.
        /// </summary>
        public static readonly BindableProperty ProductNameProperty =
            BindableProperty.Create(nameof(BrandAndProductName.ProductName), typeof(string), typeof(ProductListingItemContentView), propertyChanged: ProductNameChanged);
        /// <summary>
        /// Like BrandChanged, writes into the nested BrandAndProductName rather than onto the model
        /// itself.
        /// </summary>
        private static void ProductNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.BrandAndProductName.ProductName = newValue as string;
        }

        /// <summary>
        /// Reads and writes the model's BrandAndProductName directly, bypassing
        /// ProductNameProperty. A value set here is not visible through
        /// GetValue(ProductNameProperty), and a value bound through that property is visible here
        /// only because its callback copied it into the model.
        /// </summary>
        public string ProductName
        {
            get => (InitialProductListDisplayModel.BrandAndProductName as BrandAndProductName).ProductName;
            set => (InitialProductListDisplayModel.BrandAndProductName as BrandAndProductName).ProductName = value;
        }

        /// <summary>
        /// The rating's text description is carried separately from the numeric Rating value.
        /// </summary>
        public static readonly BindableProperty RatingDescriptionProperty =
            BindableProperty.Create(nameof(RatingDescription), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: RatingDescriptionChanged);

        private static void RatingDescriptionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.RatingDescription = newValue as string;
        }

        public string RatingDescription
        {
            get => GetValue(RatingDescriptionProperty) as string;
            set => SetValue(RatingDescriptionProperty, value);
        }

        /// <summary>
        /// A separate flag for the rating container. It is not derived from Rating or RatingCount.
        /// </summary>
        public static readonly BindableProperty IsRatingContainerVisibleProperty =
            BindableProperty.Create(nameof(IsRatingContainerVisible), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: IsRatingContainerVisibleChanged);
        private static void IsRatingContainerVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsRatingContainerVisible = (bool)newValue;
        }
        public bool IsRatingContainerVisible
        {
            get => (bool)GetValue(IsRatingContainerVisibleProperty);
            set => SetValue(IsRatingContainerVisibleProperty, value);
        }

        /// <summary>
        /// The default is written 0.0 because BindableProperty.Create rejects a default whose type
        /// differs from the registered return type. An int literal 0 would fail that check when the
        /// static field initializes.
        /// </summary>
        public static readonly BindableProperty RatingProperty =
            BindableProperty.Create(nameof(Rating), typeof(double), typeof(ProductListingItemContentView), 0.0, propertyChanged: RatingChanged);
        /// <summary>
        /// Unboxes to double. For example, setting Rating to 4.5 stores 4.5 and copies 4.5 to the
        /// model. Setting 0.0 on a fresh view equals the default, so nothing is copied.
        /// </summary>
        private static void RatingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.Rating = (double)newValue;
        }

        public double Rating
        {
            get => (double)GetValue(RatingProperty);
            set => SetValue(RatingProperty, value);
        }

        /// <summary>
        /// Visibility for the count, independent of the count text itself.
        /// </summary>
        public static readonly BindableProperty IsRatingCountVisibleProperty =
            BindableProperty.Create(nameof(IsRatingCountVisible), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: IsRatingCountVisibleChanged);
        private static void IsRatingCountVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsRatingCountVisible = (bool)newValue;
        }
        public bool IsRatingCountVisible
        {
            get => (bool)GetValue(IsRatingCountVisibleProperty);
            set => SetValue(IsRatingCountVisibleProperty, value);
        }

        /// <summary>
        /// The count is carried as text, not a number. Any formatting, for example "(120)", must
        /// already be applied by whoever sets it.
        /// </summary>
        public static readonly BindableProperty RatingCountProperty =
            BindableProperty.Create(nameof(RatingCount), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: RatingCountChanged);
        private static void RatingCountChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.RatingCount = newValue as string;
        }

        public string RatingCount
        {
            get => GetValue(RatingCountProperty) as string;
            set => SetValue(RatingCountProperty, value);
        }

        /// <summary>
        /// Visibility for the savings block, kept apart from the savings text.
        /// </summary>
        public static readonly BindableProperty IsSavingsContainerVisibleProperty =
            BindableProperty.Create(nameof(IsSavingsContainerVisible), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: IsSavingsContainerVisibleChanged);
        private static void IsSavingsContainerVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsSavingsContainerVisible = (bool)newValue;
        }
        public bool IsSavingsContainerVisible
        {
            get => (bool)GetValue(IsSavingsContainerVisibleProperty);
            set => SetValue(IsSavingsContainerVisibleProperty, value);
        }

        /// <summary>
        /// Savings arrive as a ready-made string. No calculation from Price or Msrp is done in
        /// these properties.
        /// </summary>
        public static readonly BindableProperty SavingsStringProperty =
            BindableProperty.Create(nameof(SavingsString), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: SavingsStringChanged);
        private static void SavingsStringChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.SavingsString = newValue as string;
        }

        public string SavingsString
        {
            get => GetValue(SavingsStringProperty) as string;
            set => SetValue(SavingsStringProperty, value);
        }

        /// <summary>
        /// A label text for the regular price, stored separately from the Price value.
        /// </summary>
        public static readonly BindableProperty RegularPriceDescriptionProperty =
            BindableProperty.Create(nameof(RegularPriceDescription), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: RegularPriceDescriptionChanged);

        private static void RegularPriceDescriptionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.RegularPriceDescription = newValue as string;
        }

        public string RegularPriceDescription
        {
            get => GetValue(RegularPriceDescriptionProperty) as string;
            set => SetValue(RegularPriceDescriptionProperty, value);
        }

        /// <summary>
        /// Price is text as well. Nothing here parses it or checks its currency, and the model gets
        /// exactly the bound string.
        /// </summary>
        public static readonly BindableProperty PriceProperty =
            BindableProperty.Create(nameof(Price), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: PriceChanged);
        private static void PriceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.Price = newValue as string;
        }

        public string Price
        {
            get => GetValue(PriceProperty) as string;
            set => SetValue(PriceProperty, value);
        }

        /// <summary>
        /// A label text for the Msrp value, kept separate from the value itself.
        /// </summary>
        public static readonly BindableProperty MsrpPriceDescriptionProperty =
            BindableProperty.Create(nameof(MsrpPriceDescription), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: MsrpPriceDescriptionChanged);

        private static void MsrpPriceDescriptionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.MsrpPriceDescription = newValue as string;
        }

        public string MsrpPriceDescription
        {
            get => GetValue(MsrpPriceDescriptionProperty) as string;
            set => SetValue(MsrpPriceDescriptionProperty, value);
        }

        /// <summary>
        /// The third writer of the model's MoreOptions, alongside IsMoreOptionsVisible and
        /// IsMoreButtonVisible. Its getter still returns only the value stored under this property,
        /// so it can differ from the model after one of the others changes.
        /// </summary>
        public static readonly BindableProperty MoreOptionsProperty =
            BindableProperty.Create(nameof(MoreOptions), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: MoreOptionsPropertyChanged);

        private static void MoreOptionsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.MoreOptions = newValue as string;
        }

        public string MoreOptions
        {
            get => GetValue(MoreOptionsProperty) as string;
            set => SetValue(MoreOptionsProperty, value);
        }

        /// <summary>
        /// Forwarded as a raw string, like Price. No comparison with Price happens here.
        /// </summary>
        public static readonly BindableProperty MsrpProperty =
            BindableProperty.Create(nameof(Msrp), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: MsrpChanged);
        private static void MsrpChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.Msrp = newValue as string;
        }

        public string Msrp
        {
            get => GetValue(MsrpProperty) as string;
            set => SetValue(MsrpProperty, value);
        }

        /// <summary>
        /// The description text for the RD price, stored apart from RepeatDeliveryPrice.
        /// </summary>
        public static readonly BindableProperty RdPriceDescriptionProperty =
            BindableProperty.Create(nameof(RdPriceDescription), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: RdPriceDescriptionChanged);

        private static void RdPriceDescriptionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.RdPriceDescription = newValue as string;
        }

        public string RdPriceDescription
        {
            get => GetValue(RdPriceDescriptionProperty) as string;
            set => SetValue(RdPriceDescriptionProperty, value);
        }

        /// <summary>
        /// A flag for the repeat delivery section, with the usual false default. Only changes are
        /// forwarded to the model.
        /// </summary>
        public static readonly BindableProperty IsRepeatDeliveryVisibleProperty =
            BindableProperty.Create(nameof(IsRepeatDeliveryVisible), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: IsRepeatDeliveryVisibleChanged);
        private static void IsRepeatDeliveryVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsRepeatDeliveryVisible = (bool)newValue;
        }
        public bool IsRepeatDeliveryVisible
        {
            get => (bool)GetValue(IsRepeatDeliveryVisibleProperty);
            set => SetValue(IsRepeatDeliveryVisibleProperty, value);
        }

        /// <summary>
        /// The price text for repeat delivery, forwarded unchanged.
        /// </summary>
        public static readonly BindableProperty RepeatDeliveryPriceProperty =
            BindableProperty.Create(nameof(RepeatDeliveryPrice), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: RepeatDeliveryPriceChanged);
        private static void RepeatDeliveryPriceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.RepeatDeliveryPrice = newValue as string;
        }

        public string RepeatDeliveryPrice
        {
            get => GetValue(RepeatDeliveryPriceProperty) as string;
            set => SetValue(RepeatDeliveryPriceProperty, value);
        }

        /// <summary>
        /// An eligibility flag with the usual false default. Only a change to true, or back to
        /// false, reaches the model.
        /// </summary>
        public static readonly BindableProperty IsSameDayDeliveryEligibleProperty =
            BindableProperty.Create(nameof(IsSameDayDeliveryEligible), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: IsSameDayDeliveryEligibleChanged);
        private static void IsSameDayDeliveryEligibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsSameDayDeliveryEligible = (bool)newValue;
        }
        public bool IsSameDayDeliveryEligible
        {
            get => (bool)GetValue(IsSameDayDeliveryEligibleProperty);
            set => SetValue(IsSameDayDeliveryEligibleProperty, value);
        }

        /// <summary>
        /// The pickup text is forwarded as-is. A null clears the model's StorePickupText once a
        /// value was set.
        /// </summary>
        public static readonly BindableProperty StorePickupTextProperty =
            BindableProperty.Create(nameof(StorePickupText), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: StorePickupTextChanged);
        private static void StorePickupTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.StorePickupText = newValue as string;
        }

        public string StorePickupText
        {
            get => GetValue(StorePickupTextProperty) as string;
            set => SetValue(StorePickupTextProperty, value);
        }

        /// <summary>
        /// The same-day delivery text, separate from the IsSameDayDeliveryEligible flag. The two
        /// are not linked here.
        /// </summary>
        public static readonly BindableProperty SameDayDeliveryProperty =
            BindableProperty.Create(nameof(SameDayDelivery), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: SameDayDeliveryChanged);
        private static void SameDayDeliveryChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.SameDayDelivery = newValue as string;
        }

        public string SameDayDelivery
        {
            get => GetValue(SameDayDeliveryProperty) as string;
            set => SetValue(SameDayDeliveryProperty, value);
        }

        /// <summary>
        /// The registered name comes from nameof(IsShowPromoMessageView), so property-change
        /// notifications report IsShowPromoMessageView even though the static field is named
        /// PromoMessageViewVisibilityProperty.
        /// </summary>
        public static readonly BindableProperty PromoMessageViewVisibilityProperty =
            BindableProperty.Create(nameof(IsShowPromoMessageView), typeof(bool), typeof(ProductListingItemContentView), null, propertyChanged: PromoMessageViewVisibilityChanged);

        private static void PromoMessageViewVisibilityChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.IsShowPromoMessageView = (bool)newValue;
        }
        /// <summary>
        /// Reads and writes through PromoMessageViewVisibilityProperty, the field registered above
        /// under this property's name.
        /// </summary>
        public bool IsShowPromoMessageView
        {
            get => (bool)GetValue(PromoMessageViewVisibilityProperty);
            set => SetValue(PromoMessageViewVisibilityProperty, value);
        }

        /// <summary>
        /// Registered under the name PromoMessageBGColor. The color is kept as a string and is not
        /// converted to a Color here, so the model receives the raw text.
        /// </summary>
        public static readonly BindableProperty PromoMessageBackgroundColorProperty =
            BindableProperty.Create(nameof(PromoMessageBGColor), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: PromoMessageBGColorChanged);
        private static void PromoMessageBGColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.PromoMessageBGColor = newValue as string;
        }

        public string PromoMessageBGColor
        {
            get => GetValue(PromoMessageBackgroundColorProperty) as string;
            set => SetValue(PromoMessageBackgroundColorProperty, value);
        }

        /// <summary>
        /// The promo message text, forwarded unchanged. It is shown or hidden through
        /// IsShowPromoMessageView, not through this value.
        /// </summary>
        public static readonly BindableProperty PromoMessageNameProperty =
            BindableProperty.Create(nameof(PromoMessageName), typeof(string), typeof(ProductListingItemContentView), null, propertyChanged: PromoMessageNameChanged);
        private static void PromoMessageNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ProductListingItemContentView).InitialProductListDisplayModel.PromoMessageName = newValue as string;
        }

        /// <summary>
        /// The getter returns the bindable store, which matches the model's PromoMessageName as
        /// long as that model field is written only by PromoMessageNameChanged.
        /// </summary>
        public string PromoMessageName
        {
            get => GetValue(PromoMessageNameProperty) as string;
            set => SetValue(PromoMessageNameProperty, value);
        }
        #endregion
        #endregion
    }
}
