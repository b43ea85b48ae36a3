/*
 * Builds the cell list for one order's detail screen and opens a product's details when a product
 * cell is tapped. Init copies the pickup status and the shipment-level statuses from the
 * navigation parameter, then RefreshViewAsync fetches the full order by id and appends cells in a
 * fixed order: header, store pickup groups, same-day groups, numbered shipments, then the totals,
 * pickup store, shipping, payment and billing sections. Every builder writes into one shared local
 * list, and only CreateSummaryCells assigns it to ListItems, so it must run last.
 */
using Migration.Core.Attributes;
using MvvmCross;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using StringExtensions = Humanizer.StringExtensions;

namespace Solvonix.Core
{
    public class OrderDetailViewModel : BaseListViewModel<OrderSimple>, ISupportIncrementalLoading
    {
        bool _isServiceOrder;

        #region Variables

        private string BopusPickupPersonFirstName { get; set; }
        private string BopusPickupPersonLastName { get; set; }
        private string BopusPickupPersonEmail { get; set; }
        private string BopusPickupPersonPhone { get; set; }
        /// <summary>
        /// Status shown on every store pickup group; when it is null, each group falls back to its
        /// first product's own OrderStatus.
        /// </summary>
        private string BopusPickupStatus { get; set; }
        public bool IsServiceOrder
        {
            get
            {
                return _isServiceOrder;
            }
            set
            {
                SetProperty(ref _isServiceOrder, value);
            }
        }

        /// <summary>
        /// Replaced in Init by the parameter's list, so the empty initial list applies only before
        /// Init runs.
        /// </summary>
        private List<OrderShipmentLevelStatus> ShipmentLevelStatuses { get; set; } = new List<OrderShipmentLevelStatus>();

        #endregion

        #region Constructor

        public OrderDetailViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = Localization.strings.order.ToTitleCase();
        }

        #endregion

        #region Overrides

        public override bool HandleSelection => true;

        #endregion

        #region MvxViewModel implementation

        /// <summary>
        /// The copied fields must be set before the refresh starts because the pickup and shippable
        /// builders read them.
        /// </summary>
        protected override Task Init(OrderSimple parameter)
        {
            BopusPickupPersonFirstName = parameter.BopusPickupPersonFirstName;
            BopusPickupPersonLastName = parameter.BopusPickupPersonLastName;
            BopusPickupPersonEmail = parameter.BopusPickupPersonEmail;
            BopusPickupPersonPhone = parameter.BopusPickupPersonPhone;
            BopusPickupStatus = parameter.BopusPickupStatus;
            ShipmentLevelStatuses = parameter.ShipmentLevelStatuses;
            var orderDate = parameter.OrderDate;
            return RefreshViewAsync();
        }

        /// <summary>
        /// Fetches the order inside GetFromApi, passing itself as the second argument. If
        /// GetOrderAsync returns null, no cells are built and ListItems is not assigned here.
        /// </summary>
        private Task RefreshViewAsync()
        {
            return GetFromApi(async () =>
            {
                try
                {
                    EventTimingService.StartTimingEvent("Order Detail View Model Load");
                    // Builders append into this one list, so their call order is the on-screen
                    // order.
                    List<BaseCellViewModel> listItems = new List<BaseCellViewModel>();
                    Store storeInfo = null;
                    OrderDetail order = await AccountService.GetOrderAsync(Parameter.OrderId);
                    if (order != null)
                    {
                        bool hasBopusItems = order.HasBopusItems();
                        List<Shipment> sameDayItems = order.GetSameDayItems();
                        bool hasShippables = order.HasShippables();

                        // Set before CreateSummaryCells, which reads it to choose the shipping
                        // section's heading and text.
                        IsServiceOrder = order.IsServiceOrder;
                        CreateOrderHeader(order, listItems);

                        if (hasBopusItems)
                        {
                            // Fetched only when there are pickup items; otherwise storeInfo stays
                            // null and the pickup store section is left out.
                            storeInfo = GetStoreInfo(order);
                            List<Shipment> bopusOrderItems = order.GetBopusItems();
                            CreateBopusSummaryCells(order, bopusOrderItems, listItems);
                        }

                        if (sameDayItems?.Count > 0)
                        {
                            CreateSameDaySummaryCells(order, sameDayItems, listItems);
                        }

                        if (hasShippables)
                        {
                            List<Shipment> shippableOrderItems = order.GetShippables();
                            CreateShippableSummaryCells(order, shippableOrderItems, listItems);
                        }

                        CreateSummaryCells(order, listItems, storeInfo);
                    }

                }
                finally
                {
                    EventTimingService.StopTimingEvent("Order Detail View Model Load");
                }
            }, RefreshViewAsync);
        }

        private void CreateOrderHeader(OrderDetail order, List<BaseCellViewModel> listItems)
        {
            listItems.Add(new OrderDetailHeadingViewModel(Parameter, order));
        }

        /// <summary>
        /// For each shipment, emits a title cell labelled like "Shipment 2 of 3", its product cells
        /// and a subtotal cell. Status entries are removed once matched and the list spans all
        /// shipments, so no entry can be claimed twice.
        /// </summary>
        private void CreateShippableSummaryCells(OrderDetail order, List<Shipment> orderItems, List<BaseCellViewModel> listItems)
        {
            var shipLen = orderItems.Count;
            var remainingStatuses = ShipmentLevelStatuses.Clone();
            for (var n = 0; n < shipLen; n++)
            {
                Shipment shipment = orderItems[n];
                string shipmentLabel = $"Shipment {n + 1} of {shipLen}";
                decimal shipmentSubTotal = 0;
                var shipmentItemViewModels = new List<BaseCellViewModel>();
                string status = null;
                // Turns false at the first product with no matching entry; later products in the
                // shipment skip matching and leave their entries for other shipments.
                var allProductsHaveStatus = true;
                foreach (var product in shipment.Products)
                {
                    // Quantity times actual price, summed; e.g. 2 × 9.99 plus 1 × 5.00 gives
                    // 24.98.
                    shipmentSubTotal += product.Quantity * product.UserPrice.GetActualPrice();
                    if (allProductsHaveStatus)
                    {
                        // Picks the first entry with the same SKU ignoring case and the same
                        // quantity; after the first match, entries must also carry that status, so
                        // a shipment resolves to one status.
                        var remainingStatusIndex = remainingStatuses.FindIndex(
                            s => s.ProductSKU?.Equals(product.Sku,
                                     StringComparison.OrdinalIgnoreCase) ==
                                 true && s.IntQuantity == product.Quantity && (status == null ||
                                                                               status.Equals(s.Status,
                                                                                   StringComparison.
                                                                                       OrdinalIgnoreCase)));
                        if (remainingStatusIndex == -1)
                        {
                            allProductsHaveStatus = false;
                        }
                        else
                        {
                            var productStatus = remainingStatuses[remainingStatusIndex];
                            status = productStatus.Status;
                            remainingStatuses.RemoveAt(remainingStatusIndex);
                        }
                    }
                    shipmentItemViewModels.Add(new OrderDetailProductViewModel(product));
                }

                // Example: products A×1 and B×2 with entries (A,1,Shipped) and (B,2,Shipped) show
                // Shipped; if B's entry says Delivered, B finds no match and the shipment shows
                // Processing. A shipment with no products also shows Processing, as status stays
                // null.
                var viewStatus =  (allProductsHaveStatus && !string.IsNullOrWhiteSpace(status)) ? status : "Processing";
                listItems.Add(new OrderDetailTitleViewModel(shipmentLabel, shipment.ShippingMethod?.TrackingNumber, shipment.ShippingMethod?.TrackingUrl, "Status:",
                    viewStatus));
                listItems.AddRange(shipmentItemViewModels);
                listItems.Add(new OrderDetailSubtotalViewModel(shipmentSubTotal));
            }
        }

        /// <summary>
        /// Shared builder for pickup and same-day groups: per shipment, a title cell with no
        /// tracking number or URL but with the delivery image and map pins, then product cells and
        /// a subtotal. A non-null orderLevelStatus overrides the first product's OrderStatus.
        /// </summary>
        private void CreateNonShippableSummaryCells(OrderDetail order, List<Shipment> shipments, List<BaseCellViewModel> listItems, string title, string statusLabel = null, string orderLevelStatus = null)
        {
            foreach (var shipment in shipments)
            {
                var orderStatus = orderLevelStatus ?? shipment?.Products?.FirstOrDefault()?.OrderStatus;
                listItems.Add(new OrderDetailTitleViewModel(title, null, null, statusLabel, orderStatus, shipment.DeliveryImageUrl, shipment.DeliveryMapPins));

                decimal shipmentSubTotal = 0;

                foreach (var product in shipment.Products)
                {
                    shipmentSubTotal += product.Quantity * product.UserPrice.GetActualPrice();
                    listItems.Add(new OrderDetailProductViewModel(product));
                }
                listItems.Add(new OrderDetailSubtotalViewModel(shipmentSubTotal));
            }
        }

        private void CreateSameDaySummaryCells(OrderDetail order, List<Shipment> shipments, List<BaseCellViewModel> listItems)
        {
            CreateNonShippableSummaryCells(order, shipments, listItems, "Same Day Delivery", "Status:");
        }

        private void CreateBopusSummaryCells(OrderDetail order, List<Shipment> orderItems, List<BaseCellViewModel> listItems)
        {
            // BopusPickupStatus from the parameter overrides per-product statuses for every pickup
            // group.
            CreateNonShippableSummaryCells(order, orderItems, listItems, "Store Pickup", "Status:", BopusPickupStatus);
        }

        /// <summary>
        /// Appends the closing sections, then replaces ListItems with a new collection of the
        /// finished list. The totals and payment headings are always added; the other sections
        /// depend on their data being present.
        /// </summary>
        private void CreateSummaryCells(OrderDetail order, List<BaseCellViewModel> listItems, Store storeInfo)
        {
            listItems.Add(new OrderDetailLabelViewModel(Localization.strings.totals.ToTitleCase()) { AccessibilityText = Localization.strings.totals.ToTitleCase() + ", heading" });
            listItems.Add(new OrderDetailTotalsViewModel(order));

            if (storeInfo != null)
            {
                listItems.Add(new OrderDetailLabelViewModel("Store Pickup Info") { AccessibilityText = "Store Pickup Info, heading" });
                listItems.Add(new OrderDetailBopusStoreInfoViewModel(storeInfo));
            }

            if (order.ShippingAddress != null)
            {
                var shippingLabel = Localization.strings.shipping_info;
                var shippingText = Localization.strings.Your_order_will_be_shipped_to_;

                // Service orders show the address under a store information heading with no
                // lead-in text.
                if (IsServiceOrder)
                {
                    shippingLabel = Localization.strings.store_information;
                    shippingText = string.Empty;
                }

                listItems.Add(new OrderDetailLabelViewModel(shippingLabel.ToTitleCase()) { AccessibilityText = shippingLabel.ToTitleCase() + ", heading" });
                listItems.Add(new OrderDetailShippingAndBillingInfoViewModel(shippingText, order.ShippingAddress));
            }

            listItems.Add(new OrderDetailLabelViewModel(Localization.strings.payment_info.ToTitleCase()) { AccessibilityText = Localization.strings.payment_info.ToTitleCase() + ", heading" });
            if (order.PaymentMethod != null)
            {
                listItems.Add(new OrderDetailCardInfoViewModel(order));
            }

            if (order.GiftCard?.Any() == true)
            {
                // Each gift card gets its own card cell, after the payment method cell if there is
                // one.
                listItems.AddRange(order.GiftCard.Select(x => new OrderDetailCardInfoViewModel(x)));
            }


            // Billing needs the payment method's address; without one only the card cell appears.
            if (order.PaymentMethod?.Address != null)
            {
                listItems.Add(new OrderDetailLabelViewModel(Localization.strings.billing_info.ToTitleCase()) { AccessibilityText = Localization.strings.billing_info.ToTitleCase() + ", heading" });
                listItems.Add(new OrderDetailShippingAndBillingInfoViewModel(Localization.strings.Your_credit_card_billing_address_is_, order.PaymentMethod));
            }

            ListItems = new MvxObservableCollection<BaseCellViewModel>(listItems);
        }

        #endregion

        #region ISelectedItem

        /// <summary>
        /// Base handling runs first. The exact type check means subclasses of
        /// OrderDetailProductViewModel do not navigate; the product screen opens with the cell's
        /// SkuVal as its id and ShownFromCart false.
        /// </summary>
        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            await base.ItemSelectedAsync(item);

            if (item.GetType() == typeof(OrderDetailProductViewModel))
            {

                var orderDetailProductViewModel = item as OrderDetailProductViewModel;

                await NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(
            new ProductDetailSetup
            {
                Id = orderDetailProductViewModel.SkuVal,
                ShownFromCart = false
            });
            }
        }

        #endregion

        #region Private Methods
        private Store GetStoreInfo(OrderDetail orderDetail)
        {
            return orderDetail.StoreInfo;
        }
        #endregion

        #region Xamarin formviews ISupportIncrementalLoading

        /// <summary>
        /// Completes at once without adding cells, since the refresh builds every cell.
        /// </summary>
        public Task LoadMoreItemsAsync() => Task.CompletedTask;
        public bool CanLoadMoreItems { get; set; }


        #endregion
    }
}
