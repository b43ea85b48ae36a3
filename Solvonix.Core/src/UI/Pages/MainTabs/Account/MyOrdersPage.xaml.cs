/*
 * Code-behind for the orders list page. WithData ties the view model's busy flag to whether the
 * order list is enabled, then sets the binding context. OnAppearing executes the detail navigation
 * command for an order the list has left in DetailSelectedOrder, then clears it. WithData must run
 * before the page appears, because OnAppearing does nothing unless the binding context is a
 * MyOrdersPageViewModel.
 */
using System;
using System.Reactive.Linq;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyOrdersPage : ContentPage
    {
        public MyOrdersPage()
        {
            InitializeComponent();
        }
        public MyOrdersPage WithData(MyOrdersPageViewModel viewModel)
        {
            // IsBusy changes are throttled to 100 ms, so quick toggles collapse into the last
            // value. The handler runs on the main context because it changes view state.
            viewModel.ObserveProperty(_ => _.IsBusy).Throttle(TimeSpan.FromMilliseconds(100)).ObserveOn(SynchronizationContext.Main).Subscribe(_ =>
            {
                if (viewModel.IsBusy)
                {
                    OrderListCollectionView.IsEnabled = false;
                }
                else
                {
                    OrderListCollectionView.IsEnabled = true;
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                    // Once loading ends, the accessibility properties are refreshed. The returned
                    // task is discarded, so the handler does not wait for it.
                    _ = AutomationHelper.SetAutomationProperties(AutomationPopTipDummyLabel, "orderAccountPage", false);
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                }
            });
            BindingContext = viewModel;
            return this;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The double negation means that the body runs only when the binding context is a
            // MyOrdersPageViewModel, which is then bound to viewModel.
            if (!(BindingContext is not MyOrdersPageViewModel viewModel))
            {
                if (OrderListCollectionView.DetailSelectedOrder is not null)
                {
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        // On iOS the command executes at once, while the selection is still set.
                        viewModel.NavigateToDetailViewCommand.Execute(OrderListCollectionView.DetailSelectedOrder);
                    }
                    else
                    {
                        // The order is copied to a local first, because DetailSelectedOrder is
                        // cleared below before the posted action runs.
                        var selectedOrder = OrderListCollectionView.DetailSelectedOrder;
                        Device.BeginInvokeOnMainThread(() => viewModel.NavigateToDetailViewCommand.Execute(selectedOrder));
                    }
                    // Clearing the selection stops later appearances from navigating again.
                    OrderListCollectionView.DetailSelectedOrder = null;
                }
            }
        }
    }
}
