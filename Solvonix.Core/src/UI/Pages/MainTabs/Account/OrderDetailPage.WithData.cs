/*
 * Code-behind for the order detail page. It ties the view model's busy state to a busy overlay and
 * an error popup, and drives screen-reader output once loading finishes. WithData subscribes to
 * IsBusy, sets hasPageAppeared, then sets the binding context. The flag decides whether the first
 * finished load posts its accessibility work to the main thread or runs it directly with an
 * announcement.
 */
using System;
using System.Reactive.Linq;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Core.Types;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : ContentPage
    {
        /// <summary>
        /// True from WithData until the first non-busy notification is handled. It selects which
        /// accessibility path runs.
        /// </summary>
        private bool hasPageAppeared = false;

        public OrderDetailPage()
        {
            InitializeComponent();
        }
        public OrderDetailPage WithData(OrderDetailPageViewModel viewModel)
        {
            // Throttling to 100 ms collapses brief busy toggles into the last value. The handler
            // runs on the main context because it changes view visibility.
            viewModel.ObserveProperty(_ => _.IsBusy).Throttle(TimeSpan.FromMilliseconds(100)).ObserveOn(SynchronizationContext.Main).Subscribe(_ =>
            {
                if (viewModel.IsBusy)
                {
                    // Starting a load hides any earlier error popup while the overlay shows.
                    ErrorPopupContainer.IsVisible = false;
                    BusyOverlay.IsVisible = true;
                }
                else
                {
                    BusyOverlay.IsVisible = false;
                    // For the first load after WithData, the work is posted to the main thread.
                    // The flag is cleared only when that posted action runs.
                    if (hasPageAppeared)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            AutomationHelper.SetAutomationProperties(AutomationPopTipDummyLabel, "OrderDetailPage");
                            AutomationHelper.SetAutomationPropertiesIfFocused(AutomationHelper.SpeakTextEntry, new SemanticEffect("Order #" + viewModel.OrderNumberDetails,
                                                                               isHeading: true));
                            // This path stores the announcement text without calling
                            // HandleScreenReaderAnnouncementLogic, so no announcement is sent
                            // through AccessibilityAnnouncementHelper here.
                            viewModel.OrderScreenReaderAnnouncementText = AutomationHelper.SetOrderScreenReaderAnnouncement(viewModel.OrderStatus);
                            hasPageAppeared = false;
                        });
                    }
                    else
                    {
                        // The heading is spoken only if the speak entry is focused. The status
                        // announcement is then set and sent.
                        AutomationHelper.SetAutomationPropertiesIfFocused(AutomationHelper.SpeakTextEntry, new SemanticEffect("Order #" + viewModel.OrderNumberDetails,
                                                                                         isHeading: true));
                        HandleScreenReaderAnnouncementLogic(viewModel);
                        hasPageAppeared = false;
                    }
                }

            });
            // This is set after subscribing. Throttled notifications arrive at least 100 ms later,
            // so the first handled value sees true.
            hasPageAppeared = true;
            BindingContext = viewModel;
            return this;
        }
        /// <summary>
        /// Stores the announcement text derived from the status on the view model, then sends that
        /// same text. The order matters because the send reads the stored property.
        /// </summary>
        void HandleScreenReaderAnnouncementLogic(OrderDetailPageViewModel viewModel)
        {
            viewModel.OrderScreenReaderAnnouncementText = AutomationHelper.SetOrderScreenReaderAnnouncement(viewModel.OrderStatus);
            AccessibilityAnnouncementHelper.SendOrderDetailAccessibilityAnnouncement(viewModel.OrderScreenReaderAnnouncementText);
        }
    }
}
