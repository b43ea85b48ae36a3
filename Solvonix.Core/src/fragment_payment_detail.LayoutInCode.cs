/*
 * Builds a scrollable card-payment form in code whose fields, visibility and commands bind to the
 * view's binding context; IsCopyShippingToBilling switches between the copied address labels and
 * the address entry fields.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class fragment_payment_detail : BaseContentView
    {
        /// <summary>
        /// Each checkbox image picks its source through two DataTriggers that compare the bound
        /// flag against the strings "True" and "False".
        /// </summary>
        private void InitializeComponent()
        {
            ResourceDictionary resources = Application.Current.Resources;
            IValueConverter invertedBool = (IValueConverter)resources["InvertedBool"];

            ScrollView lastScrollView = new ScrollView();
            lastScrollView.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 0, 0, 20));
            lastScrollView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);

            StackLayout paymentLayout = new StackLayout();
            paymentLayout.SetValue(StackLayout.SpacingProperty, 0.0);
            paymentLayout.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0.0, 20.0, 0.0, 0.0));
            paymentLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);

            entry_layout NameEntryLayout = new entry_layout();
            NameEntryLayout.SetBinding(BindableObject.BindingContextProperty, "NameEntry");
            NameEntryLayout.SetValue(Element.AutomationIdProperty, "name_entry_input");
            NameEntryLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            NameEntryLayout.SetValue(SemanticEffect.DescriptionProperty, "NAME ON CARD is Mandatory");
            paymentLayout.Children.Add(NameEntryLayout);

            BoxView nameLineView = new BoxView();
            nameLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            nameLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            nameLineView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            paymentLayout.Children.Add(nameLineView);

            entry_layout CardNumberEntryLayout = new entry_layout();
            CardNumberEntryLayout.SetBinding(BindableObject.BindingContextProperty, "CardNumberEntry");
            CardNumberEntryLayout.SetValue(Element.AutomationIdProperty, "card_number_entry_input");
            CardNumberEntryLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            CardNumberEntryLayout.SetValue(SemanticEffect.DescriptionProperty, "CARD NUMBER is Mandatory");
            paymentLayout.Children.Add(CardNumberEntryLayout);

            BoxView cardNumberLineView = new BoxView();
            cardNumberLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            cardNumberLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            cardNumberLineView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            paymentLayout.Children.Add(cardNumberLineView);

            cell_expiration_date ExpireEntryLayout = new cell_expiration_date();
            ExpireEntryLayout.SetBinding(BindableObject.BindingContextProperty, "ExpireEntry");
            ExpireEntryLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            ExpireEntryLayout.SetValue(SemanticEffect.DescriptionProperty, "Card Expiry date is Mandatory");
            paymentLayout.Children.Add(ExpireEntryLayout);

            BoxView expireLineView = new BoxView();
            expireLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            expireLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            paymentLayout.Children.Add(expireLineView);

            RelativeLayout relative = new RelativeLayout();
            relative.SetValue(View.MarginProperty, new Thickness(0.0));
            relative.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0.0));
            relative.SetValue(VisualElement.BackgroundColorProperty, Color.White);

            entry_layout CvvEntryLayout = new entry_layout();
            CvvEntryLayout.SetBinding(BindableObject.BindingContextProperty, "CvvEntry");
            CvvEntryLayout.SetValue(Element.AutomationIdProperty, "cvv_entry_input");
            CvvEntryLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            CvvEntryLayout.SetValue(SemanticEffect.DescriptionProperty, "CVV is Mandatory");
            CvvEntryLayout.SetValue(RelativeLayout.WidthConstraintProperty, Constraint.RelativeToParent(parent => parent.Width * 1.0));
            relative.Children.Add(CvvEntryLayout, (Constraint)null);

            Label CVVTextViewResource = new Label();
            CVVTextViewResource.Text = "What's this?";
            CVVTextViewResource.TextDecorations = TextDecorations.Underline;
            CVVTextViewResource.TextColor = (Color)resources["solvonix_new_blue"];
            CVVTextViewResource.Padding = new Thickness(0.0);
            CVVTextViewResource.Margin = new Thickness(0.0, 0.0, 45.0, 0.0);
            CVVTextViewResource.SetBinding(VisualElement.IsVisibleProperty, new Binding("ExistingPaymentMethod", converter: invertedBool));
            CVVTextViewResource.Style = (Style)resources["MyTheme.TextView.Bold.13point"];
            CVVTextViewResource.SetValue(RelativeLayout.XConstraintProperty, Constraint.RelativeToParent(parent => parent.Width * 0.65));
            CVVTextViewResource.SetValue(RelativeLayout.YConstraintProperty, Constraint.Constant(20));

            TapGestureRecognizer CVVTextViewResourceTapGestureRecognizer = new TapGestureRecognizer();
            CVVTextViewResourceTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "ShowCvvInstructionsCommand");
            CVVTextViewResource.GestureRecognizers.Add(CVVTextViewResourceTapGestureRecognizer);
            relative.Children.Add(CVVTextViewResource, (Constraint)null);
            paymentLayout.Children.Add(relative);

            BoxView cvvLineView = new BoxView();
            cvvLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            cvvLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            cvvLineView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            paymentLayout.Children.Add(cvvLineView);

            StackLayout existingPaymentMethodLayout = new StackLayout();
            existingPaymentMethodLayout.SetValue(View.MarginProperty, new Thickness(5.0, 0, 10.0, 10.0));
            existingPaymentMethodLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
            existingPaymentMethodLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ExistingPaymentMethod", converter: invertedBool));

            StackLayout copyShippingCheckLayout = new StackLayout();
            copyShippingCheckLayout.SetBinding(VisualElement.IsVisibleProperty, "IsCopyFromShippingCheckBoxVisible");
            copyShippingCheckLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

            SvgCachedImage reviewstarsFilledImage = new SvgCachedImage();
            reviewstarsFilledImage.SetValue(VisualElement.WidthRequestProperty, 20.0);
            reviewstarsFilledImage.SetValue(VisualElement.HeightRequestProperty, 20.0);
            reviewstarsFilledImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
            reviewstarsFilledImage.SetValue(Element.AutomationIdProperty, "default_pals_address_star_icon");
            reviewstarsFilledImage.Source = ImageFromResource("Drawable/ic_reviewstars_filled/svg");
            reviewstarsFilledImage.SetValue(View.MarginProperty, new Thickness(5.0, 0, 10.0, 0));
            reviewstarsFilledImage.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyShippingCheckLayout.Children.Add(reviewstarsFilledImage);

            Label addressSameLabel = new Label();
            addressSameLabel.SetValue(Element.AutomationIdProperty, "pals_address_text");
            addressSameLabel.SetBinding(Label.TextProperty, "BillAddressIsSameText");
            addressSameLabel.Style = (Style)resources["MyTheme.TextView.Bold"];
            addressSameLabel.TextColor = (Color)resources["blue"];
            addressSameLabel.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyShippingCheckLayout.Children.Add(addressSameLabel);

            SvgCachedImage checkBoxFilledImage = new SvgCachedImage();
            checkBoxFilledImage.SetValue(VisualElement.WidthRequestProperty, 20.0);
            checkBoxFilledImage.SetValue(VisualElement.HeightRequestProperty, 20.0);
            checkBoxFilledImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
            checkBoxFilledImage.SetValue(Element.AutomationIdProperty, "pals_address_checkbox");
            checkBoxFilledImage.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);

            TapGestureRecognizer shippingCheckLayoutTapGestureRecognizer = new TapGestureRecognizer();
            shippingCheckLayoutTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "CopyBillingToShippingAddrCommand");
            checkBoxFilledImage.GestureRecognizers.Add(shippingCheckLayoutTapGestureRecognizer);

            DataTrigger trueBooleanDataTrigger = new DataTrigger(typeof(SvgCachedImage))
            {
                Binding = new Binding("IsCopyShippingToBilling"),
                Value = "True"
            };

            Setter imagePathTrueSetter = new Setter()
            {
                Property = CachedImage.SourceProperty,
                Value = ImageFromResource("Drawable/ic_checkbox_filled/svg")
            };

            trueBooleanDataTrigger.Setters.Add(imagePathTrueSetter);
            checkBoxFilledImage.Triggers.Add(trueBooleanDataTrigger);

            DataTrigger falseBooleanDataTrigger = new DataTrigger(typeof(SvgCachedImage))
            {
                Binding = new Binding("IsCopyShippingToBilling"),
                Value = "False"
            };

            Setter imagePathFalseSetter = new Setter()
            {
                Property = CachedImage.SourceProperty,
                Value = ImageFromResource("Drawable/ic_checkbox_empty/svg")
            };

            falseBooleanDataTrigger.Setters.Add(imagePathFalseSetter);
            checkBoxFilledImage.Triggers.Add(falseBooleanDataTrigger);

            copyShippingCheckLayout.Children.Add(checkBoxFilledImage);
            existingPaymentMethodLayout.Children.Add(copyShippingCheckLayout);
            paymentLayout.Children.Add(existingPaymentMethodLayout);

            Label billingAddressLabel = new Label();
            billingAddressLabel.SetValue(Label.TextProperty, "Billing Address");
            billingAddressLabel.SetValue(Element.AutomationIdProperty, "billing_address_text");
            billingAddressLabel.Style = (Style)resources["MyTheme.TextView.Bold.12point"];
            billingAddressLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBopusOptionHidden", converter: invertedBool));
            billingAddressLabel.SetValue(View.MarginProperty, new Thickness(10.0, 15.0, 10.0, 10.0));
            billingAddressLabel.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            billingAddressLabel.SetValue(SemanticEffect.DescriptionProperty, "Billing Address,Header");
            paymentLayout.Children.Add(billingAddressLabel);

            StackLayout copyCheckLayout = new StackLayout();
            copyCheckLayout.SetBinding(VisualElement.IsVisibleProperty, "IsCopyShippingToBilling");

            Label nameLabel = new Label();
            nameLabel.SetValue(Element.AutomationIdProperty, "pals_address_name");
            nameLabel.SetBinding(Label.TextProperty, "PalsAddressName");
            nameLabel.Style = (Style)resources["MyTheme.TextView.Bold"];
            nameLabel.TextColor = (Color)resources["color_dark_gray"];
            nameLabel.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyCheckLayout.Children.Add(nameLabel);

            Label addressStreetLabel = new Label();
            addressStreetLabel.SetValue(Element.AutomationIdProperty, "pals_address_street_address");
            addressStreetLabel.SetBinding(Label.TextProperty, "PalsAddressLine1");
            addressStreetLabel.Style = (Style)resources["MyTheme.TextView.14point"];
            addressStreetLabel.TextColor = (Color)resources["color_dark_gray"];
            addressStreetLabel.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyCheckLayout.Children.Add(addressStreetLabel);

            Label addressCityLayout = new Label();
            addressCityLayout.SetValue(Element.AutomationIdProperty, "pals_address_citystate_address");
            addressCityLayout.SetBinding(Label.TextProperty, "PalsAddressLine2");
            addressCityLayout.SetBinding(VisualElement.IsVisibleProperty, "Line3Visible");
            addressCityLayout.Style = (Style)resources["MyTheme.TextView.14point"];
            addressCityLayout.TextColor = (Color)resources["color_dark_gray"];
            addressCityLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyCheckLayout.Children.Add(addressCityLayout);

            paymentLayout.Children.Add(copyCheckLayout);

            StackLayout copyDoCheckLayout = new StackLayout();
            copyDoCheckLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCopyShippingToBilling", converter: invertedBool));
            copyDoCheckLayout.SetValue(StackLayout.SpacingProperty, 0.0);

            entry_layout addrLine1Entry = new entry_layout();
            addrLine1Entry.SetBinding(BindableObject.BindingContextProperty, "AddressLine1Entry");
            addrLine1Entry.SetValue(Element.AutomationIdProperty, "address_line_1_entry_input");
            addrLine1Entry.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            addrLine1Entry.SetValue(SemanticEffect.DescriptionProperty, "Address is Mandatory");
            copyDoCheckLayout.Children.Add(addrLine1Entry);

            BoxView firstLineView = new BoxView();
            firstLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            firstLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            firstLineView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyDoCheckLayout.Children.Add(firstLineView);

            entry_layout addrLine2Entry = new entry_layout();
            addrLine2Entry.SetBinding(BindableObject.BindingContextProperty, "AddressLine2Entry");
            addrLine2Entry.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            addrLine2Entry.SetValue(Element.AutomationIdProperty, "address_line_2_entry_input");
            copyDoCheckLayout.Children.Add(addrLine2Entry);

            BoxView secongLineView = new BoxView();
            secongLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            secongLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            secongLineView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyDoCheckLayout.Children.Add(secongLineView);

            entry_layout addrCityEntry = new entry_layout();
            addrCityEntry.SetBinding(BindableObject.BindingContextProperty, "CityEntry");
            addrCityEntry.SetValue(Element.AutomationIdProperty, "city_entry_input");
            addrCityEntry.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            addrCityEntry.SetValue(SemanticEffect.DescriptionProperty, "City is Mandatory");
            copyDoCheckLayout.Children.Add(addrCityEntry);

            BoxView thirdLineView = new BoxView();
            thirdLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            thirdLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            thirdLineView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyDoCheckLayout.Children.Add(thirdLineView);

            StackLayout stateLayout = new StackLayout();
            stateLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
            stateLayout.SetValue(VisualElement.BackgroundColorProperty, Color.White);
            stateLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            stateLayout.SetValue(SemanticEffect.DescriptionProperty, "State is Mandatory");

            TapGestureRecognizer stateLayoutTapGestureRecognizer = new TapGestureRecognizer();
            stateLayoutTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "StateDropDown.ShowOptionsCommand");
            stateLayout.GestureRecognizers.Add(stateLayoutTapGestureRecognizer);

            entry_layout stateNameLayout = new entry_layout();
            stateNameLayout.SetBinding(BindableObject.BindingContextProperty, "StateEntry");
            stateNameLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            stateNameLayout.SetValue(VisualElement.IsEnabledProperty, false);
            stateNameLayout.SetValue(Element.AutomationIdProperty, "state_entry_input");
            stateNameLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            stateLayout.Children.Add(stateNameLayout);

            Frame pullDownLayout = new Frame();
            pullDownLayout.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0.0));
            pullDownLayout.SetValue(VisualElement.WidthRequestProperty, 15.0);
            pullDownLayout.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
            pullDownLayout.SetValue(VisualElement.HeightRequestProperty, 15.0);
            pullDownLayout.SetValue(View.MarginProperty, new Thickness(0.0, 0.0, 10.0, 0.0));
            pullDownLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            pullDownLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ExistingPaymentMethod", converter: invertedBool));
            pullDownLayout.SetValue(SemanticEffect.DescriptionProperty, "State selction,Dropdown");
            pullDownLayout.SetValue(SemanticEffect.HintProperty, "Currently Collapsed,Double tap to expand");

            SvgCachedImage stateImage = new SvgCachedImage();
            stateImage.Source = ImageFromResource("Drawable/btn_arrow_down/svg");
            stateImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("ExistingPaymentMethod", converter: invertedBool));
            stateImage.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            pullDownLayout.SetValue(ContentView.ContentProperty, stateImage);

            stateLayout.Children.Add(pullDownLayout);
            copyDoCheckLayout.Children.Add(stateLayout);

            BoxView fourthLineView = new BoxView();
            fourthLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            fourthLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            fourthLineView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyDoCheckLayout.Children.Add(fourthLineView);

            entry_layout zipNameLayout = new entry_layout();
            zipNameLayout.SetBinding(BindableObject.BindingContextProperty, "ZipEntry");
            zipNameLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            zipNameLayout.SetValue(Element.AutomationIdProperty, "zipcode_entry_input");
            zipNameLayout.SetValue(SemanticEffect.DescriptionProperty, "Zip Code is Mandatory");
            copyDoCheckLayout.Children.Add(zipNameLayout);

            BoxView lastLineView = new BoxView();
            lastLineView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            lastLineView.BackgroundColor = (Color)resources["solvonix_new_chalk"];
            lastLineView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            copyDoCheckLayout.Children.Add(lastLineView);

            paymentLayout.Children.Add(copyDoCheckLayout);

            StackLayout defaultPaymentMethodLayout = new StackLayout();
            defaultPaymentMethodLayout.SetValue(View.MarginProperty, new Thickness(5.0, 10.0, 10.0, 10.0));
            defaultPaymentMethodLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
            defaultPaymentMethodLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDefaultPaymentMethodInvisible", converter: invertedBool));
            defaultPaymentMethodLayout.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);

            SvgCachedImage defaultPaymentStarsImage = new SvgCachedImage();
            defaultPaymentStarsImage.SetValue(VisualElement.WidthRequestProperty, 20.0);
            defaultPaymentStarsImage.SetValue(VisualElement.HeightRequestProperty, 20.0);
            defaultPaymentStarsImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
            defaultPaymentStarsImage.SetValue(Element.AutomationIdProperty, "default_payment_star_icon");
            defaultPaymentStarsImage.Source = ImageFromResource("Drawable/ic_reviewstars_filled/svg");
            defaultPaymentStarsImage.SetValue(View.MarginProperty, new Thickness(5.0, 0.0, 10.0, 0.0));
            defaultPaymentStarsImage.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
            defaultPaymentMethodLayout.Children.Add(defaultPaymentStarsImage);

            Label addressDaeufatSameLabel = new Label();
            addressDaeufatSameLabel.SetValue(Element.AutomationIdProperty, "pals_address_text");
            addressDaeufatSameLabel.SetValue(Label.TextProperty, "Default Payment Method");
            addressDaeufatSameLabel.Style = (Style)resources["MyTheme.TextView.Bold.14point"];
            addressDaeufatSameLabel.TextColor = (Color)resources["blue"];
            addressDaeufatSameLabel.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            addressDaeufatSameLabel.SetValue(SemanticEffect.DescriptionProperty, "Default Payment Method");
            defaultPaymentMethodLayout.Children.Add(addressDaeufatSameLabel);

            SvgCachedImage defaultPaymentCheckBoxFilledImage = new SvgCachedImage();
            defaultPaymentCheckBoxFilledImage.SetValue(VisualElement.WidthRequestProperty, 20.0);
            defaultPaymentCheckBoxFilledImage.SetValue(VisualElement.HeightRequestProperty, 20.0);
            defaultPaymentCheckBoxFilledImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
            defaultPaymentCheckBoxFilledImage.SetValue(Element.AutomationIdProperty, "default_payment_checkbox");
            defaultPaymentCheckBoxFilledImage.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            defaultPaymentCheckBoxFilledImage.SetBinding(SemanticEffect.DescriptionProperty, "CheckBoxAccessibilityText");

            TapGestureRecognizer defaultPaymentCheckBoxFilledImageTapGestureRecognizer = new TapGestureRecognizer();
            defaultPaymentCheckBoxFilledImageTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "DefaultPaymentSelectionChangedCommand");
            defaultPaymentCheckBoxFilledImage.GestureRecognizers.Add(defaultPaymentCheckBoxFilledImageTapGestureRecognizer);

            DataTrigger truedefaultPaymentBooleanDataTrigger = new DataTrigger(typeof(SvgCachedImage))
            {
                Binding = new Binding("IsDefaultPayment"),
                Value = "True"
            };

            Setter defaultPaymentImagePathTrueSetter = new Setter()
            {
                Property = CachedImage.SourceProperty,
                Value = ImageFromResource("Drawable/ic_checkbox_filled/svg")
            };

            truedefaultPaymentBooleanDataTrigger.Setters.Add(defaultPaymentImagePathTrueSetter);
            defaultPaymentCheckBoxFilledImage.Triggers.Add(truedefaultPaymentBooleanDataTrigger);

            DataTrigger falsedefaultPaymentBooleanDataTrigger = new DataTrigger(typeof(SvgCachedImage))
            {
                Binding = new Binding("IsDefaultPayment"),
                Value = "False"
            };

            Setter defaultPaymentImagePathFalseSetter = new Setter()
            {
                Property = CachedImage.SourceProperty,
                Value = ImageFromResource("Drawable/ic_checkbox_empty/svg")
            };

            falsedefaultPaymentBooleanDataTrigger.Setters.Add(defaultPaymentImagePathFalseSetter);
            defaultPaymentCheckBoxFilledImage.Triggers.Add(falsedefaultPaymentBooleanDataTrigger);

            defaultPaymentMethodLayout.Children.Add(defaultPaymentCheckBoxFilledImage);
            paymentLayout.Children.Add(defaultPaymentMethodLayout);

            Label deletePaymentMethodTextView = new Label();
            deletePaymentMethodTextView.SetValue(Label.TextProperty, "Delete Payment Method");
            deletePaymentMethodTextView.SetValue(Element.AutomationIdProperty, "action_delete_payment_link");
            deletePaymentMethodTextView.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            deletePaymentMethodTextView.SetValue(SemanticEffect.DescriptionProperty, "Delete payment method");
            deletePaymentMethodTextView.SetValue(SemanticEffect.HintProperty, ",Button,Double tap to activate");
            deletePaymentMethodTextView.SetBinding(VisualElement.IsVisibleProperty, "IsDeleteCardVisible");
            deletePaymentMethodTextView.SetValue(View.MarginProperty, new Thickness(0, 20.0, 0.0, 0.0));
            deletePaymentMethodTextView.Style = (Style)resources["MyTheme.TextView.Bold"];
            deletePaymentMethodTextView.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            deletePaymentMethodTextView.TextColor = (Color)resources["delete_red"];
            deletePaymentMethodTextView.SetValue(Label.TextDecorationsProperty, TextDecorations.Underline);

            TapGestureRecognizer deletePaymentMethodTextViewTapGestureRecognizer = new TapGestureRecognizer();
            deletePaymentMethodTextViewTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "DeleteCommand");
            deletePaymentMethodTextView.GestureRecognizers.Add(deletePaymentMethodTextViewTapGestureRecognizer);

            paymentLayout.Children.Add(deletePaymentMethodTextView);

            lastScrollView.Content = paymentLayout;
            SetValue(ContentView.ContentProperty, lastScrollView);
        }

        private static ImageSource ImageFromResource(string source)
        {
            IMarkupExtension extension = new ImageFromResourceExtension { Source = source };
            // Passes no service provider to the markup extension.
            return (ImageSource)extension.ProvideValue(null);
        }
    }
}
