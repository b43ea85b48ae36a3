/*
 * Builds, in code, the view for one cart entry and exposes it as a data template, and handles a
 * coupon tap by starting checkout. Every element takes its content from bindings resolved against
 * the entry's binding context. Some paths reach into a nested Item object and others name
 * display-model properties directly. Boolean bindings show or hide whole sections, so one template
 * serves Rx, repeat-delivery, fresh-pet and donation entries alike.
 */
using Solvonix.Core.Entities.Models.Shop;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.UI.Entities.Models.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using System;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Effects;
using Newtonsoft.Json;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CartPage : BaseAppPage<CartPageViewModel>
{
    /// <summary>
    /// The method is async void because it is an event handler, so the try/catch is what stops a
    /// checkout exception from escaping it.
    /// </summary>
    async void CouponButtonTapped(object sender, System.EventArgs e)
    {
        try
        {
            // Checkout starts with a null argument; a failed checkout shows the error message in
            // an alert.
            var OrderDetails = await _cartService.CheckOut(null);
        }
        catch (Exception ex)
        {
            // The alert has an empty title and shows only the exception message.
            await DisplayAlert(string.Empty, ex.Message, "OK");
        }
    }

    /// <summary>
    /// Each read creates a new template, and the template calls the factory once per item it
    /// realizes, so no two entries share view instances.
    /// </summary>
    internal static DataTemplate CartItemTemplate => new DataTemplate(CreateCartItemView);

    private static View CreateCartItemView()
    {
        var brandLabel = new Label();
        // Dotted string paths such as this one resolve the context's Item property first, then the
        // member on that object.
        brandLabel.SetBinding(Label.TextProperty, "Item.BrandName");

        var nameLabel = new Label();
        nameLabel.SetBinding(Label.TextProperty, "Item.Name");

        var productImage = new Image();
        productImage.SetBinding(Image.SourceProperty, "Item.ImageUrl");

        var skuLabel = new Label();
        // nameof only supplies the property name as a string, and the binding still looks that
        // name up at runtime on whatever object is the context.
        skuLabel.SetBinding(Label.TextProperty, nameof(ProductCartItemDisplayModel.SkuText));

        var userPriceLabel = new Label();
        userPriceLabel.SetBinding(Label.TextProperty, nameof(ProductCartItemDisplayModel.UserPrice));

        var msrpPriceLabel = new Label();
        msrpPriceLabel.SetBinding(Label.TextProperty, nameof(ProductCartItemDisplayModel.MSRPPrice));
        // One label carries two bindings: its text and its own visibility.
        msrpPriceLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductCartItemDisplayModel.IsMSRPPriceVisible));

        var repeatDeliveryPriceLabel = new Label();
        repeatDeliveryPriceLabel.SetBinding(Label.TextProperty, nameof(ProductCartItemDisplayModel.RepeatDeliveryPrice));

        // The icon is added before the label, so it sits to the left of the Rx text, and IsRxItem
        // hides both together.
        var rxLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
        rxLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductCartItemDisplayModel.IsRxItem));

        var rxLabel = new Label();
        rxLabel.SetBinding(Label.TextProperty, nameof(ProductCartItemDisplayModel.RxText));

        var rxIcon = new Image();
        rxIcon.SetBinding(Image.SourceProperty, nameof(ProductCartItemDisplayModel.RxIcon));

        rxLayout.Children.Add(rxIcon);
        rxLayout.Children.Add(rxLabel);

        var repeatDeliveryLayout = new StackLayout();
        repeatDeliveryLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductCartItemDisplayModel.IsRepeatDeliveryEligible));
        repeatDeliveryLayout.Children.Add(repeatDeliveryPriceLabel);

        var freshPetLayout = new StackLayout();
        freshPetLayout.SetBinding(VisualElement.IsVisibleProperty, "Item.IsFreshPetItem");

        var freshPetTitleLabel = new Label();
        freshPetTitleLabel.SetBinding(Label.TextProperty, "Item.FreshPetSubscriptionTitle");

        var freshPetValueLabel = new Label();
        freshPetValueLabel.SetBinding(Label.TextProperty, "Item.FreshPetSubscriptionValue");

        freshPetLayout.Children.Add(freshPetTitleLabel);
        freshPetLayout.Children.Add(freshPetValueLabel);

        var optionsButton = new Button();
        // The "." path binds the whole context object, so the button's parameter is the cart entry
        // itself.
        optionsButton.SetBinding(Button.CommandParameterProperty, ".");

        var optionsLayout = new StackLayout();
        optionsLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductCartItemDisplayModel.ProductOptionsVisible));

        var donationIcon = new Image();
        // The icon and the label below bind the same flag, so they appear and disappear together.
        donationIcon.SetBinding(VisualElement.IsVisibleProperty, "Item.IsDonationSku");

        var donationLabel = new Label();
        donationLabel.SetBinding(VisualElement.IsVisibleProperty, "Item.IsDonationSku");

        // With no orientation set, the stack is vertical, so this list order is the on-screen
        // order from top to bottom.
        return new StackLayout
        {
            Children =
            {
                productImage,
                brandLabel,
                nameLabel,
                skuLabel,
                userPriceLabel,
                msrpPriceLabel,
                repeatDeliveryLayout,
                rxLayout,
                freshPetLayout,
                optionsButton,
                optionsLayout,
                donationIcon,
                donationLabel
            }
        };
    }
}
