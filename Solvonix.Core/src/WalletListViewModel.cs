/*
 * Lists the user's saved payment cards. Init uses cards passed in the parameter when there are
 * any; otherwise, and whenever a payment-method or payment-list message arrives, RefreshViewAsync
 * fetches them from AccountService. In Select lists, tapping a card either sets it on a
 * repeat-delivery order and closes with RepeatDeliveryPaymentMethodChanged, or closes publishing a
 * PaymentMethodUpdatedMessage for that card. AddCommand opens the card detail screen with a new
 * empty PaymentMethod and context copied from the parameter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using MvvmCross.Commands;
using MvvmCross.ViewModels;

using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class WalletListViewModel : BaseListViewModel<WalletParameter>, IMenuAddViewModel
    {
        /// <summary>
        /// Kept so that this subscription can be dropped before this view publishes a
        /// PaymentMethodUpdatedMessage of its own.
        /// </summary>
        string _paymentMethodUpdatedMessageTag;

        public WalletListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Wallet;

            // Both subscriptions reload the list. Only the first subscription's tag is kept,
            // because only that one is ever removed.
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

                // A null or empty result replaces the list with an empty one. The cells built here
                // get no CurrentItemIndex or TotalListItems, unlike the ones Init builds.
                if (cards != null && cards.Any())
                {
                    ListItems = new MvxObservableCollection<BaseCellViewModel>(cards.Select((card) => new CardCellViewModel(card, Parameter.ListType, Parameter.EntryPoint)));
                }
                else
                {
                    ListItems = new MvxObservableCollection<BaseCellViewModel>();
                }
            }, RefreshViewAsync);
        }

        Task DoAddNewCard()
        {
            // The detail screen receives the same checkout, repeat-delivery order,
            // shipping-address and BOPUS-only context this list was opened with.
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
            // Taps do nothing here unless the list is in Select mode.
            if (Parameter.ListType == WalletListType.Select)
            {
                // Assumes every cell is a CardCellViewModel whose ParameterValue is a
                // PaymentMethodParameter; any other cell throws a null reference.
                var card = item as CardCellViewModel;
                var paymentMethodParameter = card.ParameterValue as PaymentMethodParameter;
                var paymentMethod = paymentMethodParameter.PaymentMethod;
                if (Parameter.IsRdPaymentSelection)
                {
                    await GetFromApi(async () =>
                    {
                        // The order update is awaited before closing, so if it throws inside
                        // GetFromApi, CloseAndPublish is not reached and the screen stays open.
                        await RepeatDeliveryService.SetPaymentMethodAsync(Parameter.RdOrderId, paymentMethod.Id).ConfigureAwait(false);

                        await CloseAndPublish(new RepeatDeliveryPaymentMethodChanged(this));
                    });
                }
                else
                {
                    // Dropping the subscription first stops the message published below from
                    // triggering HandleAction's reload on a screen that is closing.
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
            // The reload task is not awaited, so the handler returns at once.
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
                return RefreshViewAsync();
            }

            // Three cards get CurrentItemIndex 1, 2 and 3, each with TotalListItems 3.
            var totalCount = cards.Count();
            ListItems = new MvxObservableCollection<BaseCellViewModel>(cards.Select((card) => new CardCellViewModel(card, Parameter.ListType, Parameter.EntryPoint)
                                                                                                { 
                                                                                                    CurrentItemIndex = cards.IndexOf(card) + 1,
                                                                                                    TotalListItems = totalCount 
                                                                                                }));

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
