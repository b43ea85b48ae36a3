/*
 * Backs an out-of-stock product cell that collects an email address and subscribes it. The
 * constructor builds an email EntryCellViewModel with EmailRule as its validation and this cell's
 * SubscribeCommand, so the entry can start the subscription itself. DoSubscribe checks the
 * entries, passes this cell to the command the owner supplied, and then marks the cell as
 * subscribed.
 */
using System;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
	public class ProductOutOfStockCellViewModel : BaseCellViewModel
	{
		string _title;
		bool _subscribed;
		IMvxCommand _subscribeCommand;
		MvxAsyncCommand<ProductOutOfStockCellViewModel> _onSubscribeCommand;

		public string Title
		{
			// The value is uppercased on every read, so a mixed-case title assigned later still
			// displays in uppercase.
			get => _title.ToUpper();
			set => SetProperty(ref _title, value);
		}

		public EntryCellViewModel EmailEntry { get; set; }

		public bool Subscribed
		{
			get => _subscribed;
			set => SetProperty(ref _subscribed, value);
		}

		public IMvxCommand SubscribeCommand
		{
			get
			{
				return _subscribeCommand
					?? (_subscribeCommand = new MvxCommand(DoSubscribe));
			}
		}

        public ProductOutOfStockCellViewModel(MvxAsyncCommand<ProductOutOfStockCellViewModel> onSubscribeCommand)
		{
			Title = strings.email.ToUpper();
			EmailEntry = new EntryCellViewModel(strings.email.ToUpper(),
												EmailRule,
												SubscribeCommand)
															{ 
																InputType = Core.TextInputType.Email 
															};
			_onSubscribeCommand = onSubscribeCommand;
		}

		void DoSubscribe()
		{
			// Stops the subscription when HasValidEntries reports a failed entry, so the owner's
			// command and Subscribed are left untouched.
			if (!this.HasValidEntries())
				return;
			

			_onSubscribeCommand?.Execute(this);
			Subscribed = true;
			SubscribeCommand.RaiseCanExecuteChanged();
		}
		IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull()
					  .NotEmpty()
					  .IsEmail();
		}
	}
}
