/*
 * Lists the user's saved payment cards for a view marked MvxViewWithXamarinForms. Cards come from
 * the parameter when present; otherwise, and on every payment-method or payment-list message, they
 * are fetched from AccountService. Both paths number each cell with its position and the total. In
 * Select lists, a tapped card is either set on a repeat-delivery order or published as the
 * selected payment method, and the screen closes. AddCommand opens the card detail screen with a
 * new empty PaymentMethod and context copied from the parameter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Migration.Core.Attributes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class WalletListViewXFViewModel : BaseListViewModel<WalletParameter>, IMenuAddViewModel
    {
        /// <summary>
        /// Kept so that this subscription can be removed before this view publishes its own
        /// PaymentMethodUpdatedMessage.
        /// </summary>
        string _paymentMethodUpdatedMessageTag;

        public WalletListViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Wallet;

            // Both messages trigger a reload; only the first subscription's tag is stored, because
            // only that one is later removed.
            _paymentMethodUpdatedMessageTag = SubscribeForMessage<PaymentMethodUpdatedMessage>(HandleAction);
            SubscribeForMessage<PaymentListUpdatedMessage>(HandleListAction);
        }

        /// <summary>
        /// Navigation is handled here only for Edit lists.
        /// </summary>
        public override bool HandleNavigation => Parameter.ListType == WalletListType.Edit;

        public override void Start()
        {
            base.Start();
        }

        private Task RefreshViewAsync()
        {
            return GetFromApi(async () =>
            {
                var cards = await AccountService.GetPaymentMethodsAsync();

                // A null result counts as empty, and an empty list replaces the old items.
                if (cards?.Any() ?? false)
                {
                    // Two cards get CurrentItemIndex 1 and 2, each with TotalListItems 2, the same
                    // numbering Init uses.
                    var totalCount = cards.Count();
                    ListItems = new MvxObservableCollection<BaseCellViewModel>(cards.Select((card) => new CardCellViewModel(card, Parameter.ListType, Parameter.EntryPoint)
                                                                                                        { 
                                                                                                            CurrentItemIndex = cards.IndexOf(card) + 1,
                                                                                                            TotalListItems = totalCount 
                                                                                                        }));
                }
                else
                {
                    ListItems = new MvxObservableCollection<BaseCellViewModel>();
                }
            }, RefreshViewAsync);
        }

        Task DoAddNewCard()
        {
            // The detail screen receives the checkout, repeat-delivery order, shipping-address and
            // BOPUS-only context this list was opened with.
            var paymentMethodParameter = new PaymentMethodParameter(new PaymentMethod());

            paymentMethodParameter.EntryPoint = Parameter.EntryPoint;
            paymentMethodParameter.FromCheckout = Parameter.PopToCheckout;
            paymentMethodParameter.IsWithinRepeatDelivery = Parameter.IsRdPaymentSelection;
            paymentMethodParameter.RdOrderId = Parameter.RdOrderId;
            paymentMethodParameter.ShippingAddrress = Parameter.CartShippingAddresses;
            paymentMethodParameter.IsBopusOnlyCart = Parameter.IsBopusOnlyCart;
            return NavigationService.Navigate<PaymentMethodDetailViewModel, PaymentMethodParameter>(paymentMethodParameter);
        }

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Only Select lists act on a tap; in other modes it does nothing here.
            if (Parameter.ListType == WalletListType.Select)
            {
                // Assumes the cell is a CardCellViewModel carrying a PaymentMethodParameter; any
                // other cell throws a null reference.
                var card = item as CardCellViewModel;
                var paymentMethodParameter = card.ParameterValue as PaymentMethodParameter;
                var paymentMethod = paymentMethodParameter.PaymentMethod;
                if (Parameter.IsRdPaymentSelection)
                {
                    await GetFromApi(async () =>
                    {
                        // Awaiting the order update first means a failure inside GetFromApi skips
                        // CloseAndPublish and leaves the screen open.
                        await RepeatDeliveryService.SetPaymentMethodAsync(Parameter.RdOrderId, paymentMethod.Id).ConfigureAwait(false);

                        await CloseAndPublish(new RepeatDeliveryPaymentMethodChanged(this));
                    });
                }
                else
                {
                    // Unsubscribing before publishing keeps the outgoing message from starting
                    // HandleAction's reload on a closing screen.
                    UnsubscribeFromMessage(_paymentMethodUpdatedMessageTag);

                    await CloseAndPublish(new PaymentMethodUpdatedMessage(this, paymentMethod, null)
                    {
                        ExistingPaymentSelected = true
                    });
                }
            }
        }

        void HandleListAction(PaymentListUpdatedMessage message)
        {
            // The reload task is not awaited, so message handling returns immediately.
            RefreshViewAsync();
        }

        void HandleAction(PaymentMethodUpdatedMessage message)
        {
            RefreshViewAsync();
        }

        protected override Task Init(WalletParameter parameter)
        {
            var cards = parameter?.PaymentMethods;
            if (cards is null)
            {
                // A parameter with no card collection, or no parameter at all, falls back to
                // fetching from the API.
                return RefreshViewAsync();
            }


            var totalCount = cards.Count();
            ListItems = new MvxObservableCollection<BaseCellViewModel>(cards.Select((card) => new CardCellViewModel(card, Parameter.ListType, Parameter.EntryPoint)
                                                                                                { 
                                                                                                    CurrentItemIndex = cards.IndexOf(card) + 1,
                                                                                                    TotalListItems = totalCount 
                                                                                                }));

            // Returns an already completed task because the list was built without waiting on
            // anything.
            return Task.FromResult(0);
        }

        IMvxCommand _addNewCardCommand;
        public IMvxCommand AddCommand
        {
            get
            {
                return _addNewCardCommand ?? (_addNewCardCommand = new MvxAsyncCommand(DoAddNewCard));
            }
        }

        override public bool HandleSelection => true;

        /// <summary>
        /// Each read of Policy calls RequestPolicyHelper.Retry().
        /// </summary>
        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry();
    }
}
