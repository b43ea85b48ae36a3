/*
 * Collects a gift card number and a PIN, both required, and adds the card to the cart. On save,
 * both entries must pass NotNullRule. The card is then sent to CartService.AddGiftCardAsync, and
 * the view closes and publishes a CartChangedMessage carrying the returned cart aggregate.
 */
using System.Threading.Tasks;
using Solvonix.Core.Resources.Localization;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class GiftCardEntryViewModel : BaseViewModel
    {
        #region private instance variables

        IMvxCommand _saveCommand;

        #endregion

        #region public properties
        
        public EntryCellViewModel GiftCardEntry { get; set; }
        public EntryCellViewModel PinEntry { get; set; }
        public IMvxCommand SaveCommand => 
            _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSave));
        #endregion
        
        public GiftCardEntryViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Gift_Card;

            GiftCardEntry = new EntryCellViewModel(strings.Gift_Card.ToUpper(), strings.Gift_Card.ToLower(), NotNullRule);

            PinEntry = new EntryCellViewModel(strings.Pin.ToUpper(), strings.Pin.ToLower(), NotNullRule)
            {
                InputType = TextInputType.Password
            };
        }

        async Task DoSave()
        {
            if (!this.HasValidEntries())
            {
               await this.ShowInvalidEntriesAlert();
               return; 
            }
            
            await GetFromApi(async () =>
            {
                // The PIN is copied to a local variable first, so the entry is cleared before the
                // service call starts, whatever the call's outcome.
                var pin = PinEntry.Value;
                //delete sensitive data
                PinEntry.Value = string.Empty;
                
                var cartAggregate = await CartService.AddGiftCardAsync(new GiftCard()
                {
                    Account = GiftCardEntry.Value,
                    Pin = pin,
                });
                
                pin = string.Empty;
                await CloseAndPublish(new CartChangedMessage(this, cartAggregate));
            });
        }

        /// <summary>
        /// FluentValidation's NotEmpty also rejects whitespace-only text, so both fields need real
        /// content.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }
    }
}
