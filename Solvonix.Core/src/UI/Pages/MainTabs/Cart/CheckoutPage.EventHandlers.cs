/*
 * Handles the checkout page's lifecycle wiring, screen-reader focus, user actions on cart rows,
 * and the item template for repeat delivery rows. The constructor sets up the segment control, the
 * two list adapters and the appearing animation. InitializeAppPageData then subscribes to messages
 * and events, and DisposePageData undoes each of those subscriptions, so the two must stay paired.
 * UpdateView maps each update reason to a clipboard write or a focus target. The delete handler
 * removes a repeat delivery item through the cart service, then refreshes state, the segment,
 * badges, analytics and focus. CreateRepeatDeliveryProductItemTemplate builds a row with a regular
 * layout and a fresh pet layout, and only one of them is visible per item.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using System.Collections.Generic;
using System.Linq;
using Solvonix.Core.UI.Pages.MainTabs.Cart.Controls;
using Solvonix.Core.UI.Entities.Models.Cart;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.CommunityToolkit.Effects;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    public partial class CheckoutPage : BaseAppPage<CheckoutPageViewModel>
    {
        /// <summary>
        /// Runs InitializeComponent before touching any named element, because segmentControl,
        /// rdProductList, mainWrapper and the other named views are only populated by that call.
        /// </summary>
        public CheckoutPage()
        {
            Logger.Log("CheckoutPage", "Constructor");
            InitializeComponent();

            // Hides the navigation bar for this page.
            NavigationPage.SetHasNavigationBar(this, false);

            // Subscribed once per page instance here and removed in DisposePageData.
            segmentControl.CheckoutSegmentChanged += OnCheckoutSegmentChanged;

            // The checkout list is looked up by name and given its own adapter. The repeat
            // delivery list below gets a separate adapter type, so the two lists render
            // independently.
            var collectionView = this.FindByName<XCT.TableView>("checkoutCartList");
            var cartAdapter = new CheckoutProductTableViewAdapter();
            collectionView.Adapter = cartAdapter;

            var repeatDeliveryAdapter = new CheckoutRDProductTableViewAdapter();
            this.rdProductList.Adapter = repeatDeliveryAdapter;

            // The behavior reports progress from 0 to 1, and ExecuteAppearingAnimation slides the
            // wrapper up from 400 units below its resting place.
            this.AppearingAnimationBehavior.UpdateProgressAction = ExecuteAppearingAnimation;

            // Publishes the header view model under the announcement-changed key so its
            // subscribers can refresh. This runs during construction, before InitializeAppPageData
            // adds this page's own subscriptions.
            MessagingCenter.Send<CheckOutPageHeaderViewModel>(ViewModel.CheckOutHeaderViewModel, Constants.AnnouncementChangedEvent);

            // Checks connectivity only once, at construction. When offline, it shows the network
            // alert keyed to the current user and nothing is retried here.
            if (!CrossConnectivity.Current.IsConnected)
            {
                ViewModel.AlertHelper.ShowNetworkUnavailableAlert(null, ViewModel.User.XUid);
            }
        }

        /// <summary>
        /// Sets up per-appearance wiring: accessibility properties, observer registration, scroll
        /// and message subscriptions. Every registration made here has a matching removal in
        /// DisposePageData, and the base initialization runs last.
        /// </summary>
        protected override Task InitializeAppPageData()
        {
            SetAccessibilityProperties();
            UI.RegisterObserver(this);
            RegisterEvents();
            SetElementsColor();
            // The bool payload is ignored. A promo is applied only when the view model flagged
            // that it should follow the popover's dismissal, and the flag is then cleared so later
            // popover choices do not reapply it.
            MessagingCenter.Subscribe<CipherViewModel, bool>(this, "SelectedPopoverChoice", async (sender, val) =>
            {
                if (ViewModel.IsApplyPromoAfterDismissPopover)
                {
                    await ViewModel.ApplyPromo(true);
                    ViewModel.IsApplyPromoAfterDismissPopover = false;
                }
            });
            // Clears all monitoring breadcrumbs each time page data is initialized.
            NewRelic.NewRelic.RemoveAllBreadCrumbs();
            return base.InitializeAppPageData();
        }

        /// <summary>
        /// Mirrors InitializeAppPageData and the constructor's segment subscription. A subscription
        /// added without a matching removal here would keep this page referenced and reacting after
        /// disposal.
        /// </summary>
        protected override void DisposePageData()
        {
            Logger.Log("CheckoutPage", "DisposePageData");
            segmentControl.CheckoutSegmentChanged -= OnCheckoutSegmentChanged;
            UI.RemoveObserver(this);
            DeregisterEvents();
            MessagingCenter.Unsubscribe<CipherViewModel, bool>(this, "SelectedPopoverChoice");
        }

        /// <summary>
        /// The message keys and generic sender types here must match the ones in DeregisterEvents
        /// exactly, or the unsubscribe calls will not remove these handlers.
        /// </summary>
        void RegisterEvents()
        {
            MessagingCenter.Subscribe<RepeatDeliveryUpgradePopup>(this, Constants.RepeatDeliveryUpgrade, async (obj) =>
            {
                await RepeatDeliveryUpgradeSheetDismissed();
            });

            scrollView.Scrolled += OnScrollViewScrolled;
            // Any BasePage can announce a shipping frequency change. The page then scrolls the
            // fresh pet list so the fresh pet item is in view.
            MessagingCenter.Subscribe<BasePage>(this, Constants.SHIPPING_FREQUENCY_CHANGED, (sender) =>
            {
                CheckRDSelection();
            });
        }

        void DeregisterEvents()
        {
            MessagingCenter.Unsubscribe<RepeatDeliveryUpgradePopup>(this, Constants.RepeatDeliveryUpgrade);

            scrollView.Scrolled -= OnScrollViewScrolled;
            MessagingCenter.Unsubscribe<BasePage>(this, Constants.SHIPPING_FREQUENCY_CHANGED);
        }

        /// <summary>
        /// Default focus target. ShipEvery gets focus only when the delayed delivery segment is
        /// current and at least one regular delivery product exists; in every other case, including
        /// a null list, the cart tab header gets focus.
        /// </summary>
        protected override void ApplyAccessibilityFocus()
        {
            if (ViewModel.RegularDeliveryProducts != null && ViewModel.RegularDeliveryProducts.Count > 0 && ViewModel.CurrentSegment == CheckoutPageSegment.DelayedDelivery)
            {
                ShipEvery.SetAccessibilityFocus();
            }
            else
            {
                CartTabHeader.SetAccessibilityFocus();
            }
        }

        /// <summary>
        /// Chooses what happens after the view model reports a change. Promo, balance and
        /// add-to-cart reasons only rewrite clipboard text. Selection reasons move screen-reader
        /// focus to the most relevant frequency control, and unknown reasons fall back to
        /// ApplyAccessibilityFocus.
        /// </summary>
        public void UpdateView(UpdateViewReason updateViewReason)
        {
            switch (updateViewReason)
            {
                case UpdateViewReason.FreshFoodSelected:
                    // In the delayed delivery segment, fresh food selection always focuses the
                    // shipping frequency control, whatever the selected product is.
                    if (ViewModel.CurrentSegment == CheckoutPageSegment.DelayedDelivery)
                    {
                        ShippingFrequency.SetAccessibilityFocus();
                        break;
                    }
                    else
                    {
                        // When the repeat delivery checkbox was tapped, the first selected product
                        // decides the target. If none is selected or it is an add-on, the default
                        // focus is used. A fresh pet product focuses FrequencyValue, and anything
                        // else uses the default.
                        if (ViewModel.RegularDeliveryProducts != null && ViewModel.SelectedCheckboxTappableType == SelectedCheckboxType.RepeatDelivery)
                        {
                            var selectedRepeatDeliveryProduct = ViewModel.RegularDeliveryProducts.FirstOrDefault(x => x.IsRDProductSelected);

                            if (selectedRepeatDeliveryProduct == null || selectedRepeatDeliveryProduct.IsAddOn)
                            {
                                ApplyAccessibilityFocus();
                                break;
                            }

                            if (selectedRepeatDeliveryProduct.IsFreshPetProduct)
                            {
                                FrequencyValue.SetAccessibilityFocus();
                            }
                            else
                            {
                                ApplyAccessibilityFocus();
                            }

                            break; 
                        }
                        // When the tap was not on a repeat delivery checkbox and any delivery
                        // product is fresh, ship-it-alone focuses ShippingFrequency; otherwise the
                        // default is used.
                        if (ViewModel.DeliveryProducts != null && ViewModel.DeliveryProducts.Any(x => x.IsFreshProduct))
                        {
                            if (ViewModel.SelectedCheckboxTappableType == SelectedCheckboxType.ShipItAloneDelivery)
                            {
                                ShippingFrequency.SetAccessibilityFocus();
                            }
                            else
                            {
                                ApplyAccessibilityFocus();
                            }
                            break;
                        }
                    }
                    // Reached when neither list condition matched, for example when both product
                    // lists are null.
                    ApplyAccessibilityFocus();
                    break;
                // These four reasons share one action: the clipboard text is rewritten with no
                // change of focus.
                case UpdateViewReason.PromoApplied:
                case UpdateViewReason.PromoRemoved:
                case UpdateViewReason.CartBalanceChanged:
                case UpdateViewReason.AddToCart:
                    WriteTextToClipboard();
                    break;
                case UpdateViewReason.RepeatDeliverySelected:
                    // Focuses FrequencyValue only when some product is both selected and fresh
                    // pet. For example, a selected non-fresh product plus an unselected fresh one
                    // falls back to ApplyAccessibilityFocus.
                    if (ViewModel.RegularDeliveryProducts.FirstOrDefault(x => x.IsRDProductSelected && x.IsFreshPetProduct) != null)
                    {
                        FrequencyValue.SetAccessibilityFocus();
                    }
                    else
                    {
                        ApplyAccessibilityFocus();
                    }
                    break;
                // After items change, focus depends on which lists still have content. Whenever
                // the regular list has items, the default target is used. When it is empty, the
                // repeat delivery view gets focus, for example with zero regular and two repeat
                // items, giving (false, true).
                case UpdateViewReason.CartItemsModified:
                    WriteTextToClipboard();
                    var hasRepeatDeliveryProduct = ViewModel.RepeatDeliveryProducts.Any();
                    var hasDeliveryProducts = ViewModel.RegularDeliveryProducts.Any();
                    switch ((hasDeliveryProducts, hasRepeatDeliveryProduct))
                    {
                        case (true, false):
                            ApplyAccessibilityFocus();
                            break;
                        case (true, true):
                            ApplyAccessibilityFocus();
                            break;
                        default:
                            CheckoutCartListRepeatDeliveryProductsView.SetAccessibilityFocus();
                            break;
                    }
                    break;
                default:
                    ApplyAccessibilityFocus();
                    break;
            }
        }

        /// <summary>
        /// Marks the cart tab header with its accessibility settings so it can serve as the
        /// fallback focus target.
        /// </summary>
        void SetAccessibilityProperties()
        {
            CartTabHeader.SetAccessibilityProperties(true);
        }

        /// <summary>
        /// Forwards segment changes from the control to the view model, which owns the segment
        /// state.
        /// </summary>
        public void OnCheckoutSegmentChanged(object sender, EventArgs e)
        {
            ViewModel.OnCheckoutSegmentChanged();
        }

        /// <summary>
        /// Lets the view model move the segment control programmatically, with or without
        /// animation.
        /// </summary>
        public void SetSegmentPosition(CheckoutPageSegment position, bool animated)
        {
            segmentControl.SetCurrentSegment(position, animated);
        }

        /// <summary>
        /// Maps animation progress to a vertical offset. Progress 0 gives 400, 0.25 gives 300, and
        /// 1 gives 0, its final resting place.
        /// </summary>
        private void ExecuteAppearingAnimation(uint arg1, double progress)
        {
            mainWrapper.TranslationY = (1.0 - progress) * 400;
        }

        /// <summary>
        /// Reverse of the appearing animation. At progress 0.5 the wrapper is half transparent and
        /// 200 units down, and at 1 it is invisible and 400 down.
        /// </summary>
        private void ExecuteFadingAnimation(uint arg1, double progress)
        {
            mainWrapper.Opacity = 1.0 - progress;
            mainWrapper.TranslationY = progress * 400;
        }
        /// <summary>
        /// Steers screen-reader scrolling. A focused entry cell keeps focus and ends handling here.
        /// Moving backward out of the segment control jumps to the merge cart banner when one
        /// exists. The external provider is still invoked afterwards, with Handled possibly already
        /// set.
        /// </summary>
        private async void SegmentControlAccessibilityScrollStatusProvider(ScrollStatusProviderArgs args)
        {
            if (CurrentlyFocusedEntryCell != null)
            {
                args.Handled = true;
                CurrentlyFocusedEntryCell.SetAccessibilityFocus();
                return;
            }

            var isMovingToPrevious = args.ElementIsMovingOut == segmentControl && args.ScrollDirection == AccessibilityScrollStatus.ScrollDirection.Backward;
            if (isMovingToPrevious && ViewModel.MergeCartBanner != null)
            {
                args.Handled = true;
                ViewModel.MergeCartBanner.SetAccessibilityFocus();
            }

            if (ScrollStatusProvider != null)
            {
                ScrollStatusProvider(args);
            }
        }

        /// <summary>
        /// Opens pet selection modally for this product's id and quantity. The push task is
        /// discarded, so the handler returns without waiting for the modal to appear.
        /// </summary>
        void RegularDeliveryEditClicked(Product product)
        {
            _ = Shell.Current.Navigation.PushModalAsync(new NavigationPage(new SelectPetPage(new ProductRequest(product.Id, product.Quantity), true)), true);
        }

        /// <summary>
        /// Builds the frequency editor for this repeat delivery item, tagged with the checkout page
        /// as its source and given the cart's eligibility flag, and shows it modally without
        /// awaiting.
        /// </summary>
        void RepeatDeliveryEditClicked(CartRepeatDeliveryProduct cart)
        {
            var frequencySelectionViewModel = new FrequencySelectionViewModel(cart, RepeatDeliverySource.CheckoutPage);

            var frequencyPage = new FrequencySelectionPage(frequencySelectionViewModel, SelectFrequencyAnalyticsModel.SelectFrequencyPageSource.CheckoutPage, ViewModel.IsCartRepeatDeliveryEligible);

            _ = Shell.Current.Navigation.PushModalAsync(new NavigationPage(frequencyPage), true);
        }

        /// <summary>
        /// Opens the schedule management flow modally with a back button enabled.
        /// </summary>
        async void ManageScheduleRDProductClicked()
        {
            var root = new ManageScheduleRootPage(shouldShowBackButton: true);

            await Shell.Current.Navigation.PushModalAsync(new NavigationPage(root), true);
        }

        /// <summary>
        /// Removes a repeat delivery item after confirmation. The item is stored on the view model
        /// first because the later toast reads its name from there. Declining the dialog leaves
        /// everything else untouched.
        /// </summary>
        async void RepeatDeliveryDeleteClicked(CartRepeatDeliveryProduct cart)
        {
            ViewModel.DeletedRDProduct = cart;

            var title = string.Format(AppResources.DeleteCartRDItemTitleText, cart.Name);
            bool confirmed = await UserDialogs.Instance.ConfirmAsync(title, okText: AppResources.Remove, cancelText: AppResources.CancelButtonText);
            if (confirmed)
            {
                try
                {
                    // Each failure path returns early: unavailable cart, no network, or any other
                    // error. Segment switching, toast, badge, analytics and focus restoration
                    // therefore happen only after a successful removal.
                    await ViewModel.CartService().RemoveRepeatDeliveryProductFromCart(cart);
                    ViewModel.GetState()?.Notify();
                }
                catch (CartUnavailableException)
                {
                    await ViewModel.DisplayCartUnavailableMessage();
                    return;
                }
                catch (Exception e)
                {
                    if (e.IsNoNetworkException())
                    {
                        await DisplayAlert(AppResources.NetworkUnavailableTitle, AppResources.NetworkUnavailableMessage, AppResources.OkButtonText);

                        return;
                    }

                    ViewModel.AlertHelper.ShowSomethingWentWrongErrorAlert(null, ViewModel.User.XUid);

                    return;
                }

                // If the user was viewing the repeat delivery segment and just removed its last
                // item, the view moves to the delayed delivery segment. For example,
                // RepeatDelivery with a count of 0 becomes DelayedDelivery, while a count of 1
                // keeps the segment.
                ViewModel.Segment = ViewModel.Segment == CheckoutPageSegment.RepeatDelivery &&
                                    ViewModel.RepeatDeliveryProducts.Count == 0
                    ? CheckoutPageSegment.DelayedDelivery
                    : ViewModel.Segment;
                // Notifies again so observers see the possibly changed segment, not only the
                // removal.
                ViewModel.GetState()?.Notify();

                //Toast
                ToastEditForProduct(ViewModel.DeletedRDProduct.Name, true);

                // Updates the repeat delivery badge to the new count.
                await segmentControl.SetBadge(CheckoutPageSegment.RepeatDelivery, ViewModel.RepeatDeliveryProducts.Count);

                // When the view model decides delayed shipping should be preselected, the page
                // simulates a tap on segment index 0 through the cart layout, so the layout's own
                // click handling runs. Nothing happens if the layout is not registered.
                if (ViewModel.ShouldPreSelectDelayedShipping(AppResources.CantRemoveSelectedRepeatDeliveryError))
                {
                    CheckoutCartLayout cartLayout = UI.GetElement<CheckoutCartLayout>();
                    if (cartLayout != null)
                    {
                        cartLayout.SegmentControl_ClickedSegment(segmentControl, new SegmentedControl.ClickedSegmentEventArgs(0));
                    }
                }

                // Both free shipping threshold views fade out over 100 ms without being awaited,
                // so the rest of the flow continues immediately.
                _ = ApproachingFreeShippingThresholdLabel.FadeTo(0, 100, Easing.Linear);
                _ = ApproachingFreeShippingThreshold.FadeTo(0, 100, Easing.Linear);

                // Records the removal with a fixed title value in the event properties.
                await Analytics.TrackEvent(Constants.CART_ITEM_REMOVED, new Dictionary<string, string> {
                    { "error_title", Constants.REMOVE_REPEAT_DELIVERY_ITEM_TITLE },
                });

                // With no repeat delivery items left, the count label, circle background and
                // separator inside the repeat delivery view are hidden. Each is looked up by name
                // and skipped if absent, and the badge is forced to 0.
                if (ViewModel.RepeatDeliveryProducts.Count == 0)
                {
                    var repeatDeliveryCountLabel = CheckoutCartListRepeatDeliveryProductsView.FindByName<Label>("CheckoutFrequencyCount");
                    if (repeatDeliveryCountLabel != null)
                    {
                        repeatDeliveryCountLabel.IsVisible = false;
                    }

                    var repeatDeliveryCircleBackground = CheckoutCartListRepeatDeliveryProductsView.FindByName<Frame>("CheckoutCircleBackground");
                    if (repeatDeliveryCircleBackground != null)
                    {
                        repeatDeliveryCircleBackground.IsVisible = false;
                    }

                    var repeatDeliverySeparator = CheckoutCartListRepeatDeliveryProductsView.FindByName<BoxView>("CheckoutFrequencySeparator");
                    if (repeatDeliverySeparator != null)
                    {
                        repeatDeliverySeparator.IsVisible = false;
                    }

                    await segmentControl.SetBadge(CheckoutPageSegment.RepeatDelivery, 0);
                }

                // Focus restoration is posted to the main thread and waits 250 ms before
                // recomputing accessibility visibility. The saved focused element is then
                // refocused and cleared, so it is used only once.
                var cartLayoutView = UI.GetElement<CheckoutCartLayout>();
                if (cartLayoutView is not null)
                {
                    //BC-1102: VO skips a cart item that has been deleted
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(250);
                        cartLayoutView.UpdateAccessibilityVisibility();
                        if (ViewModel.CurrentFocusedElement is not null)
                        {
                            ViewModel.CurrentFocusedElement.Value.SetAccessibilityFocus();
                            ViewModel.CurrentFocusedElement = null;
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Forwards scroll events to the view model, which owns the scroll-dependent state.
        /// </summary>
        void OnScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            ViewModel.ScrollViewScrolled(sender, e);
        }

        /// <summary>
        /// Errors are caught and logged because an async void method has no task through which a
        /// caller could observe them.
        /// </summary>
        async void RemoveMergeCartClicked()
        {
            try
            {
                await ViewModel.RemoveMergeCartClicked();
            }
            catch (Exception ex)
            {
                await ViewModel.LogAppErrorV2("AnimateOpacity", null, ex.ToString());
            }
        }

        /// <summary>
        /// Same catch-and-log pattern as RemoveMergeCartClicked, so a navigation failure is logged
        /// instead of escaping the async void handler.
        /// </summary>
        async void CheckButtonClicked()
        {
            //NAV
            try
            {
                // NavToPreCheckout (Nav to PreCheckoutPage triggers Validations API (POST /cart/checkout) which returns Cart Validation Errors)
                // (Note: Checkout Block code handles the display of Cart Validation [Error] Blocks)
                await ViewModel.NavToPreCheckoutPage();
            }
            catch (Exception ex)
            {
                await ViewModel.LogAppErrorV2("AnimateOpacity", null, ex.ToString());
            }
        }

        /// <summary>
        /// Does nothing without repeat delivery products. Otherwise it shows the upgrade popover
        /// when an upgrade is possible, or the list of supported frequencies with the caller's
        /// title and handler.
        /// </summary>
        async void RDFrequencyClicked(string title, Action handler)
        {
            if (!ViewModel.HasRepeatDeliveryProducts)
            {
                return;
            }

            if (ViewModel.CanUpgradeFrequency)
            {
                ViewModel.ShowEditFrequencyPopover();
            }
            else
            {
                await ViewModel.DisplaySupportedShippingFrequencyChoices(title, handler);
            }
        }
        
        /// <summary>
        /// Scrolls the first fresh pet product to the top of FreshPetCollectionView. The index
        /// comes from RegularDeliveryProducts, so the collection view's items must be in the same
        /// order. For example, a fresh pet item at index 2 scrolls item 2 to the start, and no
        /// match (-1) skips the scroll.
        /// </summary>
        void CheckRDSelection()
        {
            if(ViewModel.RegularDeliveryProducts != null && ViewModel.RegularDeliveryProducts.Count > 0)
            {
                var index = ViewModel.RegularDeliveryProducts.FindIndex(item => item.IsFreshPetProduct);
                if (index >= 0)
                {
                    FreshPetCollectionView.ScrollTo(index, position: ScrollToPosition.Start, animate: true);
                }
            }
        }

        /// <summary>
        /// Looks up a resource on this page first, then in the application resources. A key missing
        /// from both makes the application dictionary's indexer throw KeyNotFoundException.
        /// </summary>
        object FindPageResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Every resource lookup runs inside the factory lambda, so each row created by the
        /// template resolves them again. The returned item stacks a regular row, a fresh pet row
        /// and a separator.
        /// </summary>
        DataTemplate CreateRepeatDeliveryProductItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // The page element is used as the binding source for both tap commands, so the
                // paths "Model.…" resolve against the page rather than against the row's item.
                var checkoutContentPage = FindByName("CheckoutContentPage");
                var invertedBoolConverter = (IValueConverter)FindPageResource("InvertedBoolConverter");
                var svgImageConverter = (IValueConverter)FindPageResource("StringToSvgImageUrlConverter");
                var labelSize12Style = (Style)FindPageResource("LabelSize12Style");
                var labelBold16Style = (Style)FindPageResource("LabelCircularBoldSize16Style");
                var labelBold14Style = (Style)FindPageResource("LabelCircularBoldSize14Style");
                // The resources are cast directly, so each key must hold exactly the expected
                // type; "Steel" must be a Color, or the unboxing cast throws.
                var steelColor = (Color)FindPageResource("Steel");

                // Regular repeat delivery product row
                var selectionCheckbox = new SvgCachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 20,
                    WidthRequest = 20,
                    VerticalOptions = LayoutOptions.Center,
                    InputTransparent = true
                };
                AutomationProperties.SetIsInAccessibleTree(selectionCheckbox, false);
                // The checkbox shows the filled icon by default. The trigger below swaps in the
                // empty icon when the item's IsRDProductSelected matches "False".
                selectionCheckbox.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: svgImageConverter, source: "CheckBoxFilledIcon"));
                var unselectedTrigger = new DataTrigger(typeof(SvgCachedImage))
                {
                    Binding = new Binding("IsRDProductSelected"),
                    Value = "False"
                };
                unselectedTrigger.Setters.Add(new Setter
                {
                    Property = CachedImage.SourceProperty,
                    Value = new Binding(".", converter: svgImageConverter, source: "CheckBoxEmptyIcon")
                });
                selectionCheckbox.Triggers.Add(unselectedTrigger);

                var productImage = new SvgCachedImage
                {
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 60,
                    HeightRequest = 80,
                    VerticalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(productImage, false);
                productImage.SetBinding(CachedImage.SourceProperty, new Binding("ImageUrl"));

                var selectionLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 16,
                    Children = { selectionCheckbox, productImage }
                };
                // The checkbox and product image form one accessible element named by
                // CheckboxAccessibilityText, while each child is hidden from the accessibility
                // tree.
                selectionLayout.SetBinding(AutomationProperties.NameProperty, new Binding("CheckboxAccessibilityText"));
                AutomationProperties.SetIsInAccessibleTree(selectionLayout, true);
                var selectionTap = new TapGestureRecognizer();
                // Tapping the selection area runs the page model's selection command with the
                // row's item as the parameter.
                selectionTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Model.UpdateRDProductSelectionCommand", source: checkoutContentPage));
                selectionTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                selectionLayout.GestureRecognizers.Add(selectionTap);

                var shipsEveryLabel = new Label
                {
                    Style = labelSize12Style,
                    Text = AppResources.ShipsEveryText,
                    VerticalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(shipsEveryLabel, false);

                var frequencyLabel = new Label
                {
                    Style = labelBold16Style,
                    VerticalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(frequencyLabel, false);
                frequencyLabel.SetBinding(Label.TextProperty, new Binding("RDFrequencyText"));

                var frequencyTextLayout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    Children = { shipsEveryLabel, frequencyLabel }
                };

                var arrowImage = new SvgCachedImage
                {
                    HeightRequest = 8,
                    WidthRequest = 12,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(10, 0, 0, 0)
                };
                AutomationProperties.SetIsInAccessibleTree(arrowImage, false);
                arrowImage.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: svgImageConverter, source: "ArrowDownIcon"));

                var frequencyLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10, 0, 0, 0),
                    HeightRequest = 80,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { frequencyTextLayout, arrowImage }
                };
                // The frequency area is likewise one accessible element. Its tap runs the page
                // model's frequency command with the row's item.
                frequencyLayout.SetBinding(AutomationProperties.NameProperty, new Binding("RDFrequencyAccessibilityText"));
                AutomationProperties.SetIsInAccessibleTree(frequencyLayout, true);
                var frequencyTap = new TapGestureRecognizer();
                frequencyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Model.HandleShippingFrequencySelectionCommand", source: checkoutContentPage));
                frequencyTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frequencyLayout.GestureRecognizers.Add(frequencyTap);

                var regularProductLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 105,
                    Spacing = 16,
                    Margin = new Thickness(0, 0, 20, 0),
                    Children = { selectionLayout, frequencyLayout }
                };
                // The regular row shows only when IsFreshPetProduct is false. The fresh pet row
                // below binds the same property without inversion, so exactly one of the two is
                // visible per item.
                regularProductLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFreshPetProduct", converter: invertedBoolConverter));

                // Fresh pet product row
                var freshPetTitleLabel = new Label
                {
                    Style = labelBold14Style,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(freshPetTitleLabel, false);
                freshPetTitleLabel.SetBinding(Label.TextProperty, new Binding("TitleText"));

                var freshPetImage = new SvgCachedImage
                {
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 60,
                    HeightRequest = 80,
                    VerticalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(freshPetImage, false);
                freshPetImage.SetBinding(CachedImage.SourceProperty, new Binding("ImageUrl"));

                var freshPetShipsEveryLabel = new Label
                {
                    Style = labelSize12Style,
                    Text = AppResources.ShipsEveryText,
                    VerticalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(freshPetShipsEveryLabel, false);

                var freshPetFrequencyLabel = new Label
                {
                    Style = labelBold16Style,
                    VerticalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(freshPetFrequencyLabel, false);
                freshPetFrequencyLabel.SetBinding(Label.TextProperty, new Binding("RDFrequencyText"));

                var freshPetFrequencyTextLayout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    Children = { freshPetShipsEveryLabel, freshPetFrequencyLabel }
                };

                var freshPetFrequencyLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0),
                    HeightRequest = 80,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Children = { freshPetImage, freshPetFrequencyTextLayout }
                };
                // The fresh pet row exposes its frequency only as an accessible name. No tap
                // recognizer is attached, so its frequency cannot be changed from this row.
                freshPetFrequencyLayout.SetBinding(AutomationProperties.NameProperty, new Binding("RDFrequencyAccessibilityText"));
                AutomationProperties.SetIsInAccessibleTree(freshPetFrequencyLayout, true);

                var freshPetReminderLabel = new Label
                {
                    Style = labelSize12Style,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(freshPetReminderLabel, false);
                freshPetReminderLabel.SetBinding(Label.TextProperty, new Binding("FreshPetReminderText"));

                var freshPetLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HeightRequest = 125,
                    Spacing = 0,
                    Margin = new Thickness(0, 8, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { freshPetTitleLabel, freshPetFrequencyLayout, freshPetReminderLabel }
                };
                freshPetLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFreshPetProduct"));

                // The separator is outside both rows and shows under every item, whichever row is
                // visible.
                var separator = new BoxView
                {
                    HeightRequest = 1,
                    Color = steelColor,
                    Margin = new Thickness(0, 0, 0, 10)
                };

                return new StackLayout
                {
                    Children = { regularProductLayout, freshPetLayout, separator }
                };
            });
        }
    }
}
