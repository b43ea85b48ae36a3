/*
 * Produces the rows of an order's detail screen and navigates to a product when one of its rows is
 * selected. Init takes the pickup status and shipment-level statuses from the navigation parameter
 * and starts RefreshViewAsync, which loads the full order by id. Cells are appended to one local
 * list in a set order: header, store pickup groups, same-day groups, numbered shipments, then
 * totals, pickup store, shipping, payment and billing. CreateSummaryCells is the only step that
 * assigns ListItems, so it has to come last.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StringExtensions = Humanizer.StringExtensions;
using Migration.Core.Attributes;
using Solvonix.Core.Resources.Localization;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.SAL;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class OrderDetailXFViewModel : BaseListViewModel<OrderSimple>, ISupportIncrementalLoading
    {
        bool _isServiceOrder;

        #region Variables

        private string BopusPickupPersonFirstName { get; set; }
        private string BopusPickupPersonLastName { get; set; }
        private string BopusPickupPersonEmail { get; set; }
        private string BopusPickupPersonPhone { get; set; }
        /// <summary>
        /// Used as the status of every store pickup group; if null, each group shows its first
        /// product's OrderStatus instead.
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
        /// Init overwrites this with the parameter's list; the empty initial value only holds
        /// before then.
        /// </summary>
        private List<OrderShipmentLevelStatus> ShipmentLevelStatuses { get; set; } = new List<OrderShipmentLevelStatus>();

        #endregion

        #region Constructor

        public OrderDetailXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = Localization.strings.order.ToTitleCase();
        }

        #endregion

        #region Overrides

        public override bool HandleSelection => true;

        #endregion

        #region MvxViewModel implementation

        /// <summary>
        /// These fields are read by the pickup and shippable builders, so they are copied before
        /// the refresh begins.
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
        /// Loads the order within GetFromApi, which also receives this method as its second
        /// argument. A null order means no cells are built and ListItems is not assigned here.
        /// </summary>
        private Task RefreshViewAsync()
        {
            return GetFromApi(async () =>
            {
                try
                {
                    EventTimingService.StartTimingEvent("Order Detail View Model Load");
                    // Every builder appends here, so call order equals display order.
                    List<BaseCellViewModel> listItems = new List<BaseCellViewModel>();
                    Store storeInfo = null;
                    OrderDetail order = await AccountService.GetOrderAsync(Parameter.OrderId);
                    if (order != null)
                    {
                        bool hasBopusItems = order.HasBopusItems();
                        List<Shipment> sameDayItems = order.GetSameDayItems();
                        bool hasShippables = order.HasShippables();

                        // CreateSummaryCells reads this to pick the shipping heading, so it is
                        // assigned first.
                        IsServiceOrder = order.IsServiceOrder;
                        CreateOrderHeader(order, listItems);

                        if (hasBopusItems)
                        {
                            // Only read for orders with pickup items; when null, the pickup store
                            // section is omitted.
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
        /// Each shipment yields a title cell such as "Shipment 1 of 2", its product cells and a
        /// subtotal cell. Matched status entries are removed from one list shared across all
        /// shipments, so each entry serves at most one product.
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
                // Cleared at the first unmatched product; the rest of the shipment stops matching,
                // leaving their entries for later shipments.
                var allProductsHaveStatus = true;
                foreach (var product in shipment.Products)
                {
                    // Sum of quantity times actual price; e.g. 3 × 4.00 plus 1 × 2.50 gives 14.50.
                    shipmentSubTotal += product.Quantity * product.UserPrice.GetActualPrice();
                    if (allProductsHaveStatus)
                    {
                        // First entry whose SKU equals the product's ignoring case and whose
                        // quantity matches; once a status is found, later entries must carry the
                        // same status, so one shipment gets a single status.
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

                // Example: products A×1 and B×2 against entries (A,1,Shipped) and (B,2,Shipped)
                // give Shipped; if only (B,2,Delivered) exists for B, B is unmatched and
                // Processing is shown. No products leaves status null, which also gives
                // Processing.
                var viewStatus =  (allProductsHaveStatus && !string.IsNullOrWhiteSpace(status)) ? status : "Processing";
                listItems.Add(new OrderDetailTitleViewModel(shipmentLabel, shipment.ShippingMethod?.TrackingNumber, shipment.ShippingMethod?.TrackingUrl, "Status:",
                    viewStatus));
                listItems.AddRange(shipmentItemViewModels);
                listItems.Add(new OrderDetailSubtotalViewModel(shipmentSubTotal));
            }
        }

        /// <summary>
        /// Builds pickup and same-day groups: each shipment gets a title cell without tracking data
        /// but with its delivery image and map pins, then product cells and a subtotal.
        /// orderLevelStatus, when not null, replaces the first product's OrderStatus.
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
            // The parameter's pickup status applies to every pickup group, overriding product
            // statuses.
            CreateNonShippableSummaryCells(order, orderItems, listItems, "Store Pickup", "Status:", BopusPickupStatus);
        }

        /// <summary>
        /// Adds the closing sections and then sets ListItems to a new collection of the whole list.
        /// The totals and payment headings always appear; the remaining sections need their data.
        /// </summary>
        private void CreateSummaryCells(OrderDetail order, List<BaseCellViewModel> listItems, Store storeInfo)
        {
            listItems.Add(new OrderDetailLabelViewModel(Localization.strings.totals.ToTitleCase()) { AccessibilityText = Localization.strings.totals.ToTitleCase() + ", header" });
            listItems.Add(new OrderDetailTotalsViewModel(order));

            if (storeInfo != null)
            {
                listItems.Add(new OrderDetailLabelViewModel("Store Pickup Info"));
                listItems.Add(new OrderDetailBopusStoreInfoViewModel(storeInfo));
            }

            if (order.ShippingAddress != null)
            {
                var shippingLabel = Localization.strings.shipping_info;
                var shippingText = Localization.strings.Your_order_will_be_shipped_to_;

                // For service orders the address appears under a store information heading with
                // empty lead-in text.
                if (IsServiceOrder)
                {
                    shippingLabel = Localization.strings.store_information;
                    shippingText = string.Empty;
                }

                listItems.Add(new OrderDetailLabelViewModel(shippingLabel.ToTitleCase()) { AccessibilityText = shippingLabel.ToTitleCase() + ", header" });
                listItems.Add(new OrderDetailShippingAndBillingInfoViewModel(shippingText, order.ShippingAddress));
            }

            listItems.Add(new OrderDetailLabelViewModel(Localization.strings.payment_info.ToTitleCase()) { AccessibilityText = Localization.strings.payment_info.ToTitleCase() + ", header" });
            if (order.PaymentMethod != null)
            {
                listItems.Add(new OrderDetailCardInfoViewModel(order));
            }

            if (order.GiftCard?.Any() == true)
            {
                // One card cell per gift card, following the payment method cell when present.
                listItems.AddRange(order.GiftCard.Select(x => new OrderDetailCardInfoViewModel(x)));
            }


            // Requires the payment method's address; a payment method without one shows only its
            // card cell.
            if (order.PaymentMethod?.Address != null)
            {
                listItems.Add(new OrderDetailLabelViewModel(Localization.strings.billing_info.ToTitleCase()) { AccessibilityText = Localization.strings.billing_info.ToTitleCase() + ", header" });
                listItems.Add(new OrderDetailShippingAndBillingInfoViewModel(Localization.strings.Your_credit_card_billing_address_is_, order.PaymentMethod));
            }

            ListItems = new MvxObservableCollection<BaseCellViewModel>(listItems);
        }

        #endregion

        #region ISelectedItem

        /// <summary>
        /// Runs base handling first. Only cells whose exact type is OrderDetailProductViewModel
        /// navigate, opening the product screen with SkuVal as id and ShownFromCart false.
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
        /// Returns a finished task without adding cells; the refresh has already built them all.
        /// </summary>
        public Task LoadMoreItemsAsync() => Task.CompletedTask;
        public bool CanLoadMoreItems { get; set; }


        #endregion
    }
}
