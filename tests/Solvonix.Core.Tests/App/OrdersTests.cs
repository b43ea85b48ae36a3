using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reactive;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json.Linq;
using Solvonix.Core.Tests.SAL;
using Solvonix.Host;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class OrdersTests
    {
        [Fact]
        public async Task OrderHistoryOpensAnOrderAndBuyAgainAddsToTheCartAsARepeatDelivery()
        {
            var host = await SignedInAsync();
            host.Find<CurbsideStatusViewModel>().CloseCommand.Execute(null);
            host.RunUntilIdle();
            var profile = OpenAccountTab(host);

            Open(host, profile, "Orders");
            var history = host.Find<OrderHistoryListXFViewModel>();
            Assert.Equal(new[] { "78000103", "78000101", "78000102" }, history.ListItems.OfType<OrderCellViewModel>().Select(o => o.OrderNumber));
            Assert.False(history.ShowLoadingAnimation);
            history.ItemSelectedCommand.Execute(history.ListItems.OfType<OrderCellViewModel>().Single(o => o.OrderNumber == "78000101"));
            host.RunUntilIdle();
            var detail = host.Find<OrderDetailXFViewModel>();
            var lines = detail.ListItems.OfType<OrderDetailProductViewModel>().ToList();
            Assert.Equal(2, lines.Count);
            var total = ShopApp.Server.Orders.Single(o => o.Id == "78000101").T.Total;
            Assert.Equal(total.AsUSDollars(), detail.ListItems.OfType<OrderDetailTotalsViewModel>().Single().Total);

            Open(host, profile, "Buy Again");
            var buyAgain = host.Find<BuyAgainViewXFViewModel>();
            var bought = buyAgain.ListItems.OfType<ProductCellViewModel>().First();
            buyAgain.ItemSelectedCommand.Execute(bought);
            host.RunUntilIdle();
            host.Find<ProductDetailViewModel>().AddToCartCommand.Execute(null);
            host.RunUntilIdle();
            var line = ShopApp.Server.Carts[ShopApp.Server.UserByEmail("jane@example.com").Id].Lines.Single();
            Assert.Equal(((ProductDetailSetup)bought.ParameterValue).Id, line.P.Id);

            // In the cart the item is set to come by repeat delivery every 4 weeks.
            host.Find<MainViewModel>().ShowCartCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<CartViewModel>().ListItems.OfType<CartItemCellViewModel>().Single().PickScheduleCommand.Execute(null);
            host.RunUntilIdle();
            var cadence = host.Find<RepeatCadenceViewModel>();
            cadence.ItemSelectedCommand.Execute(cadence.ListItems.OfType<StaticDataSelectionCellViewModel>().Single(c => c.Title == "Every 4 weeks"));
            cadence.DoSaveCommand.Execute(null);
            host.RunUntilIdle();
            Assert.True(line.IsRd);
            Assert.Equal("4W", line.Cadence);
        }

        [Fact]
        public async Task RepeatDeliveryQuantityAddOnCadenceAndStatusChangeOnTheServer()
        {
            var host = await SignedInAsync();
            host.Find<CurbsideStatusViewModel>().CloseCommand.Execute(null);
            host.RunUntilIdle();
            // The Shop tab loads the static data that holds the cadence options.
            host.Find<MainViewModel>().ShowShopCommand.Execute(true);
            host.RunUntilIdle();
            var profile = OpenAccountTab(host);
            Open(host, profile, "Repeat_Delivery");
            var list = host.Find<RepeatDeliveryViewXFViewModel>();
            list.ItemSelectedCommand.Execute(list.ListItems.OfType<RepeatDeliveryItemCellViewModel>().Single());
            host.RunUntilIdle();
            var detail = host.Find<RepeatDeliveryDetailViewXFViewModel>();
            var rd = ShopApp.Server.UserByEmail("jane@example.com").Rds.Single();
            RepeatItemInfoCellViewModel Info() => detail.ListItems.OfType<RepeatItemInfoCellViewModel>().Single();

            AddOnProductCellViewModel AddOn() => detail.ListItems.OfType<AddOnProductCellViewModel>().Single();
            UserDialogs.ActionSheetAnswer = "3";
            try
            {
                Info().QtyCommand.Execute(null);
                host.RunUntilIdle();
                AddOn().PickQtyCommand.Execute(null);
                host.RunUntilIdle();
            }
            finally { UserDialogs.ActionSheetAnswer = null; }
            Assert.Equal((3, 3), (rd.Item.Qty, rd.AddOns.Single().Qty));
            Assert.Equal(("3", "qty: 3"), (Info().QuantityText, AddOn().QtyText));

            Info().ScheduleCommand.Execute(null);
            host.RunUntilIdle();
            var cadences = host.Find<RepeatDeliveryCadenceOptionListViewModel>();
            cadences.ItemSelectedCommand.Execute(cadences.ListItems.OfType<ProductOptionFilledSelectionCellViewModel>().Single(c => c.Option.Id == "8W"));
            cadences.SaveCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Equal("8W", rd.Item.Cadence);
            Assert.Equal("Every 8 weeks", Info().ScheduleText);

            var next = rd.Next;
            UserDialogs.ConfirmAnswer = true;
            try { Info().SkipCommand.Execute(null); host.RunUntilIdle(); }
            finally { UserDialogs.ConfirmAnswer = false; }
            Assert.Equal(next.AddDays(56), rd.Next);
        }

        [Fact]
        public async Task CurbsideStatusOfThePickupShowsAndItsCarCanBeEdited()
        {
            var host = await SignedInAsync();
            var status = host.Find<CurbsideStatusViewModel>();
            Assert.Equal("Ready for pickup", status.StatusText);
            Assert.Equal("Toyota", status.BrandText);

            status.EditCommand.Execute(null);
            host.RunUntilIdle();
            var edit = host.Find<EditCurbsideDetailsViewModel>();
            Assert.Equal("Blue", edit.ColorEntry.Value);
            edit.BrandEntry.Value = "Honda";
            edit.ColorEntry.Value = "Silver";
            edit.StyleEntry.Value = "Sedan";
            edit.SaveCommand.Execute(null);
            host.RunUntilIdle();

            var car = ShopApp.Server.Orders.Single(o => o.Id == "78000103").Car;
            Assert.Equal("Honda", (string)car["carBrand"]);
            Assert.Equal("Silver", (string)car["carColor"]);
            Assert.Equal("Honda", status.BrandText);
        }

        /// <summary>
        /// "I'm On My Way": at her curbside store, which the server marks for the curbside SDK, it goes to the SDK (the server
        /// hears nothing) and the screen moves on to "I'm here"; with the order at a store not marked (Mission Valley), to the server.
        /// </summary>
        [Fact]
        public async Task ImOnMyWayGoesToTheCurbsideSdkAtAMarkedStoreAndToTheServerElsewhere()
        {
            foreach (var (store, next, onServer) in new[] { (1001, "I'm Parked and Waiting", "READY_FOR_PICKUP"), (1002, "Call Store", "IN_PROGRESS_USER_ON_MY_WAY") })
            {
                var host = await SignedInAsync(store);
                var status = host.Find<CurbsideStatusViewModel>();
                status.ActionButtonCommand.Execute(null);
                host.RunUntil(() => status.ActionButtonText == next);
                Assert.Equal(next, status.ActionButtonText);
                Assert.Equal(Solvonix.DataObjects.CurbsideOrderStatus.IN_PROGRESS_USER_ON_MY_WAY, Settings.CurrentCurbsideOrderStatus);
                Assert.Equal(onServer, ShopApp.Server.Orders.Single(o => o.Id == "78000103").Curbside);
            }
        }

        /// <summary>
        /// "Call Store" after "I'm On My Way" at a store not marked for the curbside SDK (Mission Valley) tells the server she is here.
        /// </summary>
        [Fact]
        public async Task CallStoreAtAStoreNotMarkedTellsTheServerSheIsHere()
        {
            var host = await SignedInAsync(1002);
            var status = host.Find<CurbsideStatusViewModel>();
            status.ActionButtonCommand.Execute(null);
            host.RunUntil(() => status.ActionButtonText == "Call Store");
            status.ActionButtonCommand.Execute(null);
            var order = ShopApp.Server.Orders.Single(o => o.Id == "78000103");
            host.RunUntil(() => order.Curbside == "IN_PROGRESS_USER_IM_HERE");
            Assert.Equal("IN_PROGRESS_USER_IM_HERE", order.Curbside);
        }

        /// <summary>
        /// "Notify Again" at a store not marked for the curbside SDK sends the server the new notify token with her arrival.
        /// </summary>
        [Fact]
        public async Task NotifyAgainAtAStoreNotMarkedSendsItsNotifyToken()
        {
            var host = await SignedInAsync(1002);
            var bodies = new List<string>();
            var listening = new List<IDisposable>();
            listening.Add(DiagnosticListener.AllListeners.Subscribe(Observer.Create<DiagnosticListener>(l =>
            {
                if (l.Name == "HttpHandlerDiagnosticListener")
                    listening.Add(l.Subscribe(Observer.Create<KeyValuePair<string, object>>(e =>
                    {
                        if (e.Key == "System.Net.Http.HttpRequestOut.Start" && e.Value.GetType().GetProperty("Request").GetValue(e.Value) is HttpRequestMessage r && r.RequestUri.AbsolutePath.EndsWith("/78000103/status"))
                            lock (bodies) bodies.Add(r.Content.ReadAsStringAsync().Result);
                    })));
            })));
            try
            {
                host.Find<CurbsideStatusViewModel>().NotifyAgainCommand.Execute(null);
                host.RunUntil(() => ShopApp.Server.Orders.Single(o => o.Id == "78000103").Curbside == "IN_PROGRESS_USER_IM_HERE");
            }
            finally { listening.ForEach(s => s.Dispose()); }
            Assert.True(Guid.TryParse((string)JObject.Parse(bodies.Single())["notifyStatusId"], out _));
        }

        /// <summary>
        /// Jane signs in from the Account tab and opens the app again; her pick-up order that is ready (at
        /// <paramref name="store"/>) shows its curbside status over the main tabs.
        /// </summary>
        static async Task<AndroidHost> SignedInAsync(int store = 1001)
        {
            var host = await ShopApp.StartAsync();
            ShopApp.Server.Orders.Single(o => o.Id == "78000103").Store = store;
            OpenAccountTab(host).ListItems.OfType<GuestProfileCellViewModel>().Single().SignInCommand.Execute(null);
            host.RunUntilIdle();
            var login = host.Find<LoginViewModel>();
            login.EmailEntry.Value = "jane@example.com";
            login.PasswordEntry.Value = "Password1!";
            login.LoginCommand.Execute(null);
            host.RunUntilIdle();
            host = ShopApp.Launch();
            // The launch looks for a pick-up order two seconds after the tabs show.
            host.RunUntil(() => host.Find<CurbsideStatusViewModel>() != null);
            return host;
        }

        static ProfileViewModel OpenAccountTab(AndroidHost host)
        {
            host.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            host.RunUntilIdle();
            return host.Find<ProfileViewModel>();
        }

        static void Open(AndroidHost host, ProfileViewModel profile, string row)
        {
            profile.ItemSelectedCommand.Execute(profile.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.Title == row));
            host.RunUntilIdle();
        }
    }
}
