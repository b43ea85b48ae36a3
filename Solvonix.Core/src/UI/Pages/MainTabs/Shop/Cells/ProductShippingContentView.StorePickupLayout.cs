/*
 * Builds the store-pickup part of the product shipping view in code instead of XAML. Each label,
 * button, container and tap gesture binds to properties of ProductShippingDisplayModel without
 * setting a source, so the bindings resolve against the BindingContext the view inherits.
 * Visibility flags on the model decide which of the store and no-store containers appear. A nested
 * converter turns a hex color string from the model into a Forms Color for the promo text.
 */
using System;
using System.Globalization;
using Solvonix.Core.UI.Entities.Models.Shop.ProductDetail;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ProductShippingContentView : ContentView
{
    /// <summary>
    /// Each call creates a new, unattached tree of views, so the returned layout shows data only
    /// once it is placed in this view and inherits its BindingContext.
    /// </summary>
    private View CreateStorePickupLayout()
    {
        var promoMessageLabel = new Label();
        // The dotted path reads the color string from the nested promo message model, and
        // HexColorConverter turns it into a Color.
        promoMessageLabel.SetBinding(Label.TextColorProperty,
            new Binding($"{nameof(ProductShippingDisplayModel.BopusPromoMessage)}.{nameof(ProductPromoMessageDisplayModel.PromoMessageTextColor)}",
                converter: new HexColorConverter()));

        var curbsideLabel = new Label();
        curbsideLabel.SetBinding(IsVisibleProperty, nameof(ProductShippingDisplayModel.IsBopusStoreCurbsideAvailable));

        var instructionsLabel = new Label();
        instructionsLabel.SetBinding(IsVisibleProperty, nameof(ProductShippingDisplayModel.BopusInstructionsVisible));
        instructionsLabel.SetBinding(Label.TextProperty, nameof(ProductShippingDisplayModel.BopusInstructions));

        var storeDescriptionLabel = new Label();
        storeDescriptionLabel.SetBinding(Label.TextProperty, nameof(ProductShippingDisplayModel.BopusStoreDescription));

        var changeStoreButton = new Button();
        changeStoreButton.SetBinding(Button.CommandProperty, nameof(ProductShippingDisplayModel.ChangeBopusStoreCommand));

        var storeContainer = new StackLayout
        {
            Children = { storeDescriptionLabel, changeStoreButton }
        };
        // The store and no-store containers use separate flags, so the model decides whether only
        // one of them shows at a time.
        storeContainer.SetBinding(IsVisibleProperty, nameof(ProductShippingDisplayModel.IsBopusStoreContainerVisible));

        var selectStoreButton = new Button();
        // This button binds the same command as the change-store button, so choosing a first store
        // and changing it run one handler.
        selectStoreButton.SetBinding(Button.CommandProperty, nameof(ProductShippingDisplayModel.ChangeBopusStoreCommand));

        var noStoreContainer = new StackLayout
        {
            Children = { selectStoreButton }
        };
        noStoreContainer.SetBinding(IsVisibleProperty, nameof(ProductShippingDisplayModel.IsBopusNoStoreContainerVisible));

        var storeTitleLabel = new Label();
        storeTitleLabel.SetBinding(Label.TextProperty, nameof(ProductShippingDisplayModel.BopusStoreTitle));

        var storeAddressLabel = new Label();
        storeAddressLabel.SetBinding(Label.TextProperty, nameof(ProductShippingDisplayModel.BopusDisplayAddress));

        var storeCityStateZipLabel = new Label();
        storeCityStateZipLabel.SetBinding(Label.TextProperty, nameof(ProductShippingDisplayModel.BopusCityStateZip));

        var storePhoneLabel = new Label();
        storePhoneLabel.SetBinding(Label.TextProperty, nameof(ProductShippingDisplayModel.BopusStorePhone));

        var storeHoursTap = new TapGestureRecognizer();
        storeHoursTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ProductShippingDisplayModel.BopusStoreHoursCommand));

        var storeInfoContainer = new StackLayout
        {
            Children = { storeTitleLabel, storeAddressLabel, storeCityStateZipLabel, storePhoneLabel }
        };
        // A tap anywhere on the title, address, city line or phone runs the store hours command.
        storeInfoContainer.GestureRecognizers.Add(storeHoursTap);
        // This container shares its flag with storeContainer, so both blocks appear and hide
        // together.
        storeInfoContainer.SetBinding(IsVisibleProperty, nameof(ProductShippingDisplayModel.IsBopusStoreContainerVisible));
        // Screen readers get one combined name for the whole block.
        storeInfoContainer.SetBinding(AutomationProperties.NameProperty, nameof(ProductShippingDisplayModel.BopusStoreInfoAccessibilityText));

        return new StackLayout
        {
            Children =
            {
                promoMessageLabel,
                curbsideLabel,
                instructionsLabel,
                storeContainer,
                noStoreContainer,
                storeInfoContainer
            }
        };
    }

    private sealed class HexColorConverter : IValueConverter
    {
        /// <summary>
        /// Null, non-string or empty values give Color.Default, and "#FF0000" gives red.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is string hex && !string.IsNullOrEmpty(hex) ? Color.FromHex(hex) : Color.Default;

        /// <summary>
        /// The converter works one way only, so a TwoWay binding that uses it throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
