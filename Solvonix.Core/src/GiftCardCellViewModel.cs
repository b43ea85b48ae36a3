/*
 * Shows one applied gift card's masked number and paid amount, built once from the card, and
 * forwards removal to the caller.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class GiftCardCellViewModel : BaseCellViewModel
	{
		private Func<GiftCard, Task> _onRemove;
		private GiftCard _giftCard;

		private string _amountPaid;
		private string _cardNumber;

		private IMvxCommand _removeCommand;

		public string AmountPaid
        {
			get => _amountPaid;
			set => SetProperty(ref _amountPaid, value);
        }

		public string CardNumber
        {
			get => _cardNumber;
            set => SetProperty(ref _cardNumber, value);
        }

		public IMvxCommand RemoveCommand => _removeCommand ?? (_removeCommand = new MvxCommand(DoRemoveCommand));

		public GiftCardCellViewModel(GiftCard giftCard, Func<GiftCard, Task> OnRemove)
		{
			_giftCard = giftCard;
			CardNumber = Core.Resources.Localization.strings.Card____ + " " + giftCard.MaskedCardNumber;
			// Formatted through the AsUSDollars extension.
			AmountPaid = giftCard.Amount.AsUSDollars();
			_onRemove = OnRemove;
		}

		private void DoRemoveCommand()
		{
			// Does nothing when no callback was given. The command does not await the returned
			// Task; it finishes as soon as the callback returns.
			_onRemove?.Invoke(_giftCard);
		}
	}
}
